<%@ Page Title="Nhóm quyền" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.membership.role_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Nhóm quyền</h2>
    <p><a href="/admin/membership/role">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/membership/handler', 'view': 'view_role', 'entity': 'role', 'id': <%= Id %>});</script>
</asp:Content>
