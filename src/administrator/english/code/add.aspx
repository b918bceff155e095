<%@ Page Title="Mã kích hoạt" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.code.add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Mã kích hoạt</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/code/handler', 'add': 'add', 'view': 'view', 'entity': 'code', 'key': 'code', 'back': '/admin/english/code', 'fields': [['code'], ['title']], 'id': '<%= HttpUtility.JavaScriptStringEncode(Id) %>'});</script>
</asp:Content>
