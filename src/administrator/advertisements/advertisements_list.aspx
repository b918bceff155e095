<%@ Page Title="Quảng cáo" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.advertisements.advertisements_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Quảng cáo</h2>
    <p><a href="/admin/advertisement/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/advertisement/handler', 'list': 'list_advertisement', 'key': 'advertisement_id', 'columns': ['advertisement_id', 'title', 'url', 'enddate', 'active'], 'edit': '/admin/advertisement/edit/', 'del': 'delete_advertisement', 'lock': 'lockunlock_advertisement', 'view': '/admin/advertisement/view/'});</script>
</asp:Content>
