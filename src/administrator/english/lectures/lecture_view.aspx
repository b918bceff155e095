<%@ Page Title="Bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.lecture_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài học</h2>
    <p><a href="/admin/english/lecture">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/lecture/handler', 'view': 'view_lecture', 'entity': 'lecture', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
