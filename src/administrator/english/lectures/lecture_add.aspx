<%@ Page Title="Bài học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.lectures.lecture_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài học</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/lecture/handler', 'add': 'add_lecture', 'view': 'view_lecture', 'entity': 'lecture', 'key': 'lecture_id', 'back': '/admin/english/lecture', 'cmd': ['format', 'question_array_id'], 'fields': [['table_id', 'select', 'table'], ['format', 'select', 'format'], ['question_array_id', 'checks', 'question'], ['code'], ['title'], ['description', 'area'], ['english', 'area'], ['vietnam', 'area'], ['note', 'area'], ['images'], ['files'], ['createdate'], ['orderby', 'int'], ['hit', 'int'], ['ishot', 'bool'], ['isspecial', 'bool'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
