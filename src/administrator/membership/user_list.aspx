<%@ Page Title="Thành viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.membership.user_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thành viên</h2>
    <p><a href="/admin/membership/user/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/membership/handler', 'list': 'list_user', 'key': 'user_id', 'columns': ['user_id', 'username', 'email', 'role_name', 'isadmin', 'options', 'active'], 'edit': '/admin/membership/user/edit/', 'del': 'delete_user', 'lock': 'lockunlock_user', 'view': '/admin/membership/user/view/', 'search': 'search'});</script>
</asp:Content>
