<%@ Page Title="Danh mục" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.categories.category_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Danh mục</h2>
    <p><a href="/admin/category">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/category/handler', 'view': 'view_category', 'entity': 'category', 'id': <%= Id %>});</script>
</asp:Content>
