<%@ Page Title="Hỏi đáp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.faq.faq_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Hỏi đáp</h2>
    <p><a href="/admin/faq/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/faq/handler', 'list': 'list_faq', 'key': 'faq_id', 'columns': ['faq_id', 'fullname', 'question', 'reply', 'active'], 'edit': '/admin/faq/edit/', 'del': 'delete_faq', 'lock': 'lockunlock_faq', 'view': '/admin/faq/view/'});</script>
</asp:Content>
