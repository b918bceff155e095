<%@ Page Title="Đề thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tests.test_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đề thi</h2>
    <p><a href="/admin/english/test/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/test/handler', 'list': 'list_test', 'key': 'test_id', 'columns': ['test_id', 'code', 'title', 'isrequest', 'active'], 'edit': '/admin/english/test/edit/', 'del': 'delete_test', 'lock': 'lockunlock_test', 'view': '/admin/english/test/view/'});</script>
</asp:Content>
