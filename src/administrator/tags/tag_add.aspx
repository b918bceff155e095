<%@ Page Title="Từ khóa" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.tags.tag_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Từ khóa</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/tag/handler', 'add': 'add_tag', 'view': 'view_tag', 'entity': 'tag', 'key': 'tag_id', 'back': '/admin/tag', 'fields': [['keyword'], ['options'], ['hit', 'int'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
