<%@ Page Title="Tin tức" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.news.news_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Tin tức</h2>
    <p><a href="/admin/news">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/news/handler', 'view': 'view_news', 'entity': 'news', 'id': <%= Id %>});</script>
</asp:Content>
