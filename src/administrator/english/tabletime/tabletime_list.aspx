<%@ Page Title="Thời khóa biểu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tabletime.tabletime_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thời khóa biểu</h2>
    <p><a href="/admin/english/tabletime/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/tabletime/handler', 'list': 'list_tabletime', 'key': 'tabletime_id', 'columns': ['tabletime_id', 'title', 'year', 'month', 'week', 'active'], 'edit': '/admin/english/tabletime/edit/', 'del': 'delete_tabletime', 'lock': 'lockunlock_tabletime', 'view': '/admin/english/tabletime/view/'});</script>
</asp:Content>
