<%@ Page Title="Lịch khai giảng" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.schedule.schedule_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lịch khai giảng</h2>
    <p><a href="/admin/english/schedule">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/schedule/handler', 'view': 'view_schedule', 'entity': 'schedule', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
