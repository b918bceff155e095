<%@ Page Title="Nhóm quyền" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.membership.role_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Nhóm quyền</h2>
    <p><a href="/admin/membership/role/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/membership/handler', 'list': 'list_role', 'key': 'role_id', 'columns': ['role_id', 'name', 'module'], 'edit': '/admin/membership/role/edit/', 'del': 'delete_role', 'view': '/admin/membership/role/view/'});</script>
</asp:Content>
