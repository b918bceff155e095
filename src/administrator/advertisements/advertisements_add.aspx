<%@ Page Title="Quảng cáo" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.advertisements.advertisements_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Quảng cáo</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/advertisement/handler', 'add': 'add_advertisement', 'view': 'view_advertisement', 'entity': 'advertisement', 'key': 'advertisement_id', 'back': '/admin/advertisement', 'fields': [['title'], ['url'], ['images'], ['width'], ['height'], ['embed', 'area'], ['options'], ['createdate'], ['enddate'], ['orderby', 'int'], ['hit', 'int'], ['isspecial', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
