<%@ Page Title="Bảng bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.table_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bảng bài học</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/lecture/handler', 'add': 'add_table', 'view': 'view_table', 'entity': 'table', 'key': 'table_id', 'back': '/admin/english/table', 'fields': [['course_id', 'select', 'course'], ['parent', 'select', 'recursive'], ['level', 'select', 'level'], ['code'], ['title'], ['description', 'area'], ['images'], ['files'], ['orderby', 'int'], ['hit', 'int'], ['isspecial', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
