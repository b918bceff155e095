<%@ Page Title="Giới thiệu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.introductions.introduction_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giới thiệu</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/introduction/handler', 'add': 'add_introduction', 'view': 'view_introduction', 'entity': 'introduction', 'key': 'introduction_id', 'back': '/admin/introduction', 'fields': [['category_id', 'select', 'category'], ['title'], ['contents', 'area'], ['date'], ['metakeyword'], ['metadescription'], ['hit', 'int'], ['orderby', 'int'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
