<%@ Page Title="Nhóm quyền" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.membership.role_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Nhóm quyền</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/membership/handler', 'add': 'add_role', 'view': 'view_role', 'entity': 'role', 'key': 'role_id', 'back': '/admin/membership/role', 'fields': [['name'], ['module_array', 'checks', 'module']], 'id': <%= Id %>});</script>
</asp:Content>
