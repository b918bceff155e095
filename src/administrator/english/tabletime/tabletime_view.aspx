<%@ Page Title="Thời khóa biểu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tabletime.tabletime_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thời khóa biểu</h2>
    <p><a href="/admin/english/tabletime">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/tabletime/handler', 'view': 'view_tabletime', 'entity': 'tabletime', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
