<%@ Page Title="Danh mục" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.categories.category_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Danh mục</h2>
    <p><a href="/admin/category/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/category/handler', 'list': 'list_category', 'key': 'category_id', 'columns': ['category_id', 'tree', 'options', 'orderby', 'active'], 'edit': '/admin/category/edit/', 'del': 'delete_category', 'lock': 'lockunlock_category', 'view': '/admin/category/view/', 'raw': ['tree']});</script>
</asp:Content>
