<%@ Page Title="Bài tập" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.excercises.excercise_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài tập</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/excercise/handler', 'add': 'add_excercise', 'view': 'view_excercise', 'entity': 'excercise', 'key': 'excercise_id', 'back': '/admin/english/excercise', 'fields': [['lecture_id', 'select', 'lecture'], ['title'], ['description', 'area'], ['question', 'area'], ['answer'], ['explain', 'area'], ['images'], ['files'], ['orderby', 'int'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
