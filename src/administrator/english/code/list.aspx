<%@ Page Title="Mã kích hoạt" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.code.list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Mã kích hoạt</h2>
    <p><a href="/admin/english/code/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/code/handler', 'list': 'list', 'key': 'code', 'columns': ['code', 'title'], 'edit': '/admin/english/code/edit/', 'del': 'delete'});</script>
</asp:Content>
