<%@ Page Title="Giáo viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.teacher.teacher_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giáo viên</h2>
    <p><a href="/admin/english/teacher">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/teacher/handler', 'view': 'view_teacher', 'entity': 'teacher', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
