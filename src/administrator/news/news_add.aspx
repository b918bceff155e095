<%@ Page Title="Tin tức" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.news.news_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Tin tức</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/news/handler', 'add': 'add_news', 'view': 'view_news', 'entity': 'news', 'key': 'news_id', 'back': '/admin/news', 'fields': [['category_id', 'select', 'category'], ['category_array', 'checks', 'category_checkbox'], ['tag_array', 'checks', 'tag_checkbox'], ['title'], ['description', 'area'], ['contents', 'area'], ['author'], ['metakeyword'], ['metadescription'], ['images'], ['files'], ['createdate'], ['publishdate'], ['options'], ['hit', 'int'], ['orderby', 'int'], ['ishot', 'bool'], ['isspecial', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
