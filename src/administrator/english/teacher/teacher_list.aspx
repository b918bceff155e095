<%@ Page Title="Giáo viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.teacher.teacher_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giáo viên</h2>
    <p><a href="/admin/english/teacher/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/teacher/handler', 'list': 'list_teacher', 'key': 'id', 'columns': ['id', 'fullname', 'technique', 'orderby', 'active'], 'edit': '/admin/english/teacher/edit/', 'del': 'delete_teacher', 'lock': 'lockunlock_teacher', 'view': '/admin/english/teacher/view/'});</script>
</asp:Content>
