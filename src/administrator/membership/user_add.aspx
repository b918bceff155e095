<%@ Page Title="Thành viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.membership.user_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thành viên</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/membership/handler', 'add': 'add_user', 'view': 'view_user', 'entity': 'user', 'key': 'user_id', 'back': '/admin/membership/user', 'fields': [['username'], ['password'], ['email'], ['role_id', 'select', 'role'], ['options'], ['startdate'], ['isadmin', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
