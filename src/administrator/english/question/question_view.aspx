<%@ Page Title="Câu hỏi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.question.question_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Câu hỏi</h2>
    <p><a href="/admin/english/question">Danh sách</a></p>
    <div id="view"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/question/handler', 'view': 'view_question', 'entity': 'question', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
