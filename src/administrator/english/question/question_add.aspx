<%@ Page Title="Câu hỏi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.question.question_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Câu hỏi</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/question/handler', 'add': 'add_question', 'view': 'view_question', 'entity': 'question', 'key': 'question_id', 'back': '/admin/english/question', 'fields': [['format', 'select', 'format'], ['title'], ['description', 'area'], ['question', 'area'], ['answer'], ['question2', 'area'], ['answer2'], ['question3', 'area'], ['answer3'], ['question4', 'area'], ['answer4'], ['question5', 'area'], ['answer5'], ['explain', 'area'], ['files'], ['images'], ['media'], ['options'], ['date'], ['orderby', 'int'], ['hit', 'int'], ['isspecial', 'bool'], ['ishome', 'bool'], ['error', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
