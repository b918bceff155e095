<%@ Page Title="Thời khóa biểu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tabletime.tabletime_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thời khóa biểu</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/tabletime/handler', 'add': 'add_tabletime', 'view': 'view_tabletime', 'entity': 'tabletime', 'key': 'tabletime_id', 'back': '/admin/english/tabletime', 'fields': [['title'], ['year'], ['month'], ['week'], ['monday'], ['tuesday'], ['wednesday'], ['thursday'], ['triday'], ['saturday'], ['sunday'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
