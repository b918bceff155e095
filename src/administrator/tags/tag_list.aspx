<%@ Page Title="Từ khóa" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.tags.tag_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Từ khóa</h2>
    <p><a href="/admin/tag/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/tag/handler', 'list': 'list_tag', 'key': 'tag_id', 'columns': ['tag_id', 'keyword', 'options', 'hit', 'active'], 'edit': '/admin/tag/edit/', 'del': 'delete_tag', 'lock': 'lockunlock_tag', 'view': '/admin/tag/view/'});</script>
</asp:Content>
