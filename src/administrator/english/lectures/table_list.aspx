<%@ Page Title="Bảng bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.table_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bảng bài học</h2>
    <p><a href="/admin/english/table/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/lecture/handler', 'list': 'list_table', 'key': 'table_id', 'columns': ['table_id', 'table', 'courses', 'level', 'questions', 'active'], 'edit': '/admin/english/table/edit/', 'del': 'delete_table', 'lock': 'lockunlock_table', 'view': '/admin/english/table/view/', 'raw': ['table'], 'search': 'search_table'});</script>
</asp:Content>
