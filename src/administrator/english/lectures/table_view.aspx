<%@ Page Title="Bảng bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.table_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bảng bài học</h2>
    <p><a href="/admin/english/table">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/lecture/handler', 'view': 'view_table', 'entity': 'table', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
