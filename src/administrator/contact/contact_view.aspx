<%@ Page Title="Liên hệ" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.contact.contact_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Liên hệ</h2>
    <p><a href="/admin/contact">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/contact/handler', 'view': 'view_contact', 'entity': 'contact', 'id': <%= Id %>});</script>
</asp:Content>
