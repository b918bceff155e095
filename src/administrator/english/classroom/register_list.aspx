<%@ Page Title="Đăng ký lớp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.register_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đăng ký lớp</h2>
    <p><a href="/admin/english/register/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/classroom/handler', 'list': 'list_register', 'key': 'register_id', 'columns': ['register_id', 'classroom_id', 'fullname', 'phone', 'email', 'date', 'status', 'active'], 'edit': '/admin/english/register/edit/', 'del': 'delete_register', 'lock': 'lockunlock_register', 'view': '/admin/english/register/view/'});</script>
</asp:Content>
