<%@ Page Title="Sự kiện" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.events.events_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Sự kiện</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/event/handler', 'add': 'add_event', 'view': 'view_event', 'entity': 'event', 'key': 'event_id', 'back': '/admin/event', 'fields': [['title'], ['starttime'], ['startcontent', 'area'], ['endtime'], ['endcontent', 'area'], ['orderby', 'int'], ['hit', 'int'], ['isspecial', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
