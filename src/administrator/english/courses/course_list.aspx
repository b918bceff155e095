<%@ Page Title="Khóa học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.courses.course_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Khóa học</h2>
    <p><a href="/admin/english/course/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/course/handler', 'list': 'list_course', 'key': 'course_id', 'columns': ['course_id', 'code', 'title', 'ismenu', 'active'], 'edit': '/admin/english/course/edit/', 'del': 'delete_course', 'lock': 'lockunlock_course', 'view': '/admin/english/course/view/'});</script>
</asp:Content>
