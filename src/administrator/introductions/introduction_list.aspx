<%@ Page Title="Giới thiệu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.introductions.introduction_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Giới thiệu</h2>
    <p><a href="/admin/introduction/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/introduction/handler', 'list': 'list_introduction', 'key': 'introduction_id', 'columns': ['introduction_id', 'title', 'date', 'active'], 'edit': '/admin/introduction/edit/', 'del': 'delete_introduction', 'lock': 'lockunlock_introduction', 'view': '/admin/introduction/view/', 'search': 'search_introduction'});</script>
</asp:Content>
