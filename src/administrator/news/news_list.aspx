<%@ Page Title="Tin tức" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.news.news_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Tin tức</h2>
    <p><a href="/admin/news/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/news/handler', 'list': 'list_news', 'key': 'news_id', 'columns': ['news_id', 'title', 'createdate', 'hit', 'active'], 'edit': '/admin/news/edit/', 'del': 'delete_news', 'lock': 'lockunlock_news', 'view': '/admin/news/view/', 'search': 'search_news'});</script>
</asp:Content>
