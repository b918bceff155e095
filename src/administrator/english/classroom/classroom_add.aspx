<%@ Page Title="Lớp học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.classroom_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lớp học</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/classroom/handler', 'add': 'add_classroom', 'view': 'view_classroom', 'entity': 'classroom', 'key': 'classroom_id', 'back': '/admin/english/classroom', 'fields': [['code'], ['title'], ['contents', 'area'], ['createdate'], ['enddate'], ['orderby', 'int'], ['ishot', 'bool'], ['isspecial', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
