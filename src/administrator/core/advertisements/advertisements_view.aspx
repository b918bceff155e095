<%@ Page Title="Quảng cáo" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.advertisements.advertisements_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Quảng cáo</h2>
    <p><a href="/admin/advertisement">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/advertisement/handler', 'view': 'view_advertisement', 'entity': 'advertisement', 'id': <%= Id %>});</script>
</asp:Content>
