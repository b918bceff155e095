<%@ Page Title="Giáo viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.teacher.teacher_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giáo viên</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/teacher/handler', 'add': 'add_teacher', 'view': 'view_teacher', 'entity': 'teacher', 'key': 'id', 'back': '/admin/english/teacher', 'fields': [['fullname'], ['technique'], ['avatar'], ['birthday'], ['description', 'area'], ['contents', 'area'], ['date'], ['orderby', 'int'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
