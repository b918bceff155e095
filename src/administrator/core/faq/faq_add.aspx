<%@ Page Title="Hỏi đáp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.faq.faq_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Hỏi đáp</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/faq/handler', 'add': 'add_faq', 'view': 'view_faq', 'entity': 'faq', 'key': 'faq_id', 'back': '/admin/faq', 'fields': [['fullname'], ['email'], ['phone'], ['address'], ['question', 'area'], ['answer', 'area'], ['createdate'], ['orderby', 'int'], ['reply', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
