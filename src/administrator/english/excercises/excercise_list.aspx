<%@ Page Title="Bài tập" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.excercises.excercise_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài tập</h2>
    <p><a href="/admin/english/excercise/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/excercise/handler', 'list': 'list_excercise', 'key': 'excercise_id', 'columns': ['excercise_id', 'lecture_title', 'title', 'answer', 'active'], 'edit': '/admin/english/excercise/edit/', 'del': 'delete_excercise', 'lock': 'lockunlock_excercise', 'view': '/admin/english/excercise/view/', 'search': 'search_excercise'});</script>
</asp:Content>
