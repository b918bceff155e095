<%@ Page Title="Lịch khai giảng" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.schedule.schedule_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lịch khai giảng</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/schedule/handler', 'add': 'add_schedule', 'view': 'view_schedule', 'entity': 'schedule', 'key': 'schedule_id', 'back': '/admin/english/schedule', 'fields': [['title'], ['contents', 'area'], ['createdate'], ['endate'], ['orderby', 'int'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
