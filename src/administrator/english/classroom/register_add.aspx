<%@ Page Title="Đăng ký lớp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.register_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đăng ký lớp</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/classroom/handler', 'add': 'add_register', 'view': 'view_register', 'entity': 'register', 'key': 'register_id', 'back': '/admin/english/register', 'fields': [['classroom_id', 'select', 'classroom'], ['fullname'], ['phone'], ['email'], ['contents', 'area'], ['date'], ['status'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
