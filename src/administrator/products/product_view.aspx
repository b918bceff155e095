<%@ Page Title="Sản phẩm" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.products.product_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sản phẩm</h2>
    <p><a href="/admin/product">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/product/handler', 'view': 'view_product', 'entity': 'product', 'id': <%= Id %>});</script>
</asp:Content>
