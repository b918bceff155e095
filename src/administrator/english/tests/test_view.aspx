<%@ Page Title="Đề thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tests.test_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đề thi</h2>
    <p><a href="/admin/english/test">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/test/handler', 'view': 'view_test', 'entity': 'test', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
