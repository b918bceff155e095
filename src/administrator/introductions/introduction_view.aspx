<%@ Page Title="Giới thiệu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.introductions.introduction_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giới thiệu</h2>
    <p><a href="/admin/introduction">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/introduction/handler', 'view': 'view_introduction', 'entity': 'introduction', 'id': <%= Id %>});</script>
</asp:Content>
