<%@ Page Title="Thành viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.membership.user_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thành viên</h2>
    <p><a href="/admin/membership/user">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/membership/handler', 'view': 'view_user', 'entity': 'user', 'id': <%= Id %>});</script>
</asp:Content>
