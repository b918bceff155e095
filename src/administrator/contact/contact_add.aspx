<%@ Page Title="Liên hệ" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.contact.contact_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Liên hệ</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/contact/handler', 'add': 'add_contact', 'view': 'view_contact', 'entity': 'contact', 'key': 'contact_id', 'back': '/admin/contact', 'fields': [['email'], ['fullname'], ['phone'], ['address'], ['contents', 'area'], ['datecontact'], ['reply', 'bool'], ['comment', 'area'], ['datereply'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
