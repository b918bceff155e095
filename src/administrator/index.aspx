<%@ Page Title="Trang quản trị" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.index" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thống kê</h2>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({ handler: '/admin/index/handler', list: 'list_index', key: 'title', columns: ['title', 'count', 'active', 'disable'], raw: ['title'] });</script>
</asp:Content>
