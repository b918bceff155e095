<%@ Page Title="Bài tập" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.excercises.excercise_view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Bài tập</h2>
    <p><a href="/admin/english/excercise">Danh sách</a></p>
    <div id="view"></div>
    <form id="frm_excercise_view" runat="server"><asp:FormView ID="frmExcerciseView" runat="server" /></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.show({'handler': '/admin/english/excercise/handler', 'view': 'view_excercise', 'entity': 'excercise', 'id': location.pathname.split('/').pop()});</script>
</asp:Content>
