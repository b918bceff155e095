<%@ Page Title="Bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.lecture_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài học</h2>
    <p><a href="/admin/english/lecture/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/lecture/handler', 'list': 'list_lecture', 'key': 'lecture_id', 'columns': ['lecture_id', 'title', 'table', 'format', 'questions', 'active'], 'edit': '/admin/english/lecture/edit/', 'del': 'delete_lecture', 'lock': 'lockunlock_lecture', 'view': '/admin/english/lecture/view/', 'raw': ['table'], 'search': 'search_lecture'});</script>
</asp:Content>
