<%@ Page Title="Khóa học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.courses.course_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Khóa học</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/course/handler', 'add': 'add_course', 'view': 'view_course', 'entity': 'course', 'key': 'course_id', 'back': '/admin/english/course', 'fields': [['code'], ['title'], ['description', 'area'], ['images'], ['files'], ['orderby', 'int'], ['ismenu', 'bool'], ['ishome', 'bool'], ['hit', 'int'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
