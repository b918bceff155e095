<%@ Page Title="Phần thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tests.test_part_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Phần thi</h2>
    <p><a href="/admin/english/part/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/test/handler', 'list': 'list_part', 'key': 'part_id', 'columns': ['part_id', 'test', 'format', 'questions', 'title', 'active'], 'edit': '/admin/english/part/edit/', 'del': 'delete_part', 'lock': 'lockunlock_part', 'view': '/admin/english/part/view/', 'search': 'search_part'});</script>
</asp:Content>
