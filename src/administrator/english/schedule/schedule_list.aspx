<%@ Page Title="Lịch khai giảng" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.schedule.schedule_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lịch khai giảng</h2>
    <p><a href="/admin/english/schedule/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/schedule/handler', 'list': 'list_schedule', 'key': 'schedule_id', 'columns': ['schedule_id', 'title', 'createdate', 'endate', 'active'], 'edit': '/admin/english/schedule/edit/', 'del': 'delete_schedule', 'lock': 'lockunlock_schedule', 'view': '/admin/english/schedule/view/'});</script>
</asp:Content>
