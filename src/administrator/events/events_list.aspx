<%@ Page Title="Sự kiện" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.events.events_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sự kiện</h2>
    <p><a href="/admin/event/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/event/handler', 'list': 'list_event', 'key': 'event_id', 'columns': ['event_id', 'title', 'starttime', 'endtime', 'active'], 'edit': '/admin/event/edit/', 'del': 'delete_event', 'lock': 'lockunlock_event', 'view': '/admin/event/view/'});</script>
</asp:Content>
