<%@ Page Title="Từ khóa" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.tags.tag_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Từ khóa</h2>
    <p><a href="/admin/tag">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/tag/handler', 'view': 'view_tag', 'entity': 'tag', 'id': <%= Id %>});</script>
</asp:Content>
