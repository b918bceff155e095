<%@ Page Title="Danh mục" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.categories.category_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Danh mục</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/category/handler', 'add': 'add_category', 'view': 'view_category', 'entity': 'category', 'key': 'category_id', 'back': '/admin/category', 'fields': [['parent', 'select', 'recursive'], ['title'], ['options'], ['metakeyword'], ['metadescription'], ['orderby', 'int'], ['ismenu', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
