<%@ Page Title="Hỏi đáp" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.core.faq.faq_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Hỏi đáp</h2>
    <p><a href="/admin/faq">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/faq/handler', 'view': 'view_faq', 'entity': 'faq', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
