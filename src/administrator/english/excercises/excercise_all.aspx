<%@ Page Title="Tất cả bài tập" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.excercises.excercise_all" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Tất cả bài tập</h2>
    <p><a href="/admin/english/excercise/add">Thêm mới</a></p>
    <asp:ListView ID="lvExcercise" runat="server"><ItemTemplate></ItemTemplate></asp:ListView>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/excercise/handler', 'list': 'search_excercise', 'params': {'keyword': ''}, 'key': 'excercise_id', 'columns': ['excercise_id', 'lecture_title', 'title', 'answer', 'orderby', 'active'], 'edit': '/admin/english/excercise/edit/', 'view': '/admin/english/excercise/view/'});</script>
</asp:Content>
