<%@ Page Title="Sản phẩm" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.products.product_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sản phẩm</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/product/handler', 'add': 'add_product', 'view': 'view_product', 'entity': 'product', 'key': 'product_id', 'back': '/admin/product', 'fields': [['category_id', 'select', 'category'], ['category_array', 'checks', 'category_checkbox'], ['tag_array', 'checks', 'tag_checkbox'], ['title'], ['description', 'area'], ['contents', 'area'], ['images'], ['prices', 'int'], ['discounts', 'int'], ['createdate'], ['publishdate'], ['options'], ['metadescription'], ['metakeyword'], ['hit', 'int'], ['orderby', 'int'], ['ishome', 'bool'], ['ishot', 'bool'], ['isspecial', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
