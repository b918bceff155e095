<%@ Page Title="Câu hỏi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.question.question_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Câu hỏi</h2>
    <p><a href="/admin/english/question/add">Thêm mới</a></p>
    <form id="search"><input name="keyword" /> <button type="submit">Tìm</button></form>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/question/handler', 'list': 'list_question', 'key': 'question_id', 'columns': ['question_id', 'format', 'title', 'type', 'error', 'active'], 'edit': '/admin/english/question/edit/', 'del': 'delete_question', 'lock': 'lockunlock_question', 'view': '/admin/english/question/view/', 'search': 'search_question'});</script>
</asp:Content>
