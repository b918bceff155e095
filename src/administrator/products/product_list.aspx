<%@ Page Title="Sản phẩm" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.products.product_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sản phẩm</h2>
    <p><a href="/admin/product/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/product/handler', 'list': 'list_product', 'key': 'product_id', 'columns': ['product_id', 'title', 'prices', 'createdate', 'active'], 'edit': '/admin/product/edit/', 'del': 'delete_product', 'lock': 'lockunlock_product', 'view': '/admin/product/view/', 'search': 'search_product'});</script>
</asp:Content>
