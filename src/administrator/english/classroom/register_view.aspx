<%@ Page Title="Đăng ký lớp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.register_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đăng ký lớp</h2>
    <p><a href="/admin/english/register">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/classroom/handler', 'view': 'view_register', 'entity': 'register', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
