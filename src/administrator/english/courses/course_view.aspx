<%@ Page Title="Khóa học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.courses.course_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Khóa học</h2>
    <p><a href="/admin/english/course">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/course/handler', 'view': 'view_course', 'entity': 'course', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
