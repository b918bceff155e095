<%@ Page Title="Liên hệ" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.contact.contact_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Liên hệ</h2>
    <p><a href="/admin/contact/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/contact/handler', 'list': 'list_contact', 'key': 'contact_id', 'columns': ['contact_id', 'fullname', 'email', 'datecontact', 'reply', 'active'], 'edit': '/admin/contact/edit/', 'del': 'delete_contact', 'lock': 'lockunlock_contact', 'view': '/admin/contact/view/'});</script>
</asp:Content>
