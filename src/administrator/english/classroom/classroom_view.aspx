<%@ Page Title="Lớp học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.classroom_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lớp học</h2>
    <p><a href="/admin/english/classroom">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/classroom/handler', 'view': 'view_classroom', 'entity': 'classroom', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
