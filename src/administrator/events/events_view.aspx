<%@ Page Title="Sự kiện" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.events.events_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sự kiện</h2>
    <p><a href="/admin/event">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/event/handler', 'view': 'view_event', 'entity': 'event', 'id': <%= Id %>});</script>
</asp:Content>
