<%@ Page Title="Lớp học" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.classroom.classroom_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Lớp học</h2>
    <p><a href="/admin/english/classroom/add">Thêm mới</a></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.list({'handler': '/admin/english/classroom/handler', 'list': 'list_classroom', 'key': 'classroom_id', 'columns': ['classroom_id', 'code', 'title', 'enddate', 'active'], 'edit': '/admin/english/classroom/edit/', 'del': 'delete_classroom', 'lock': 'lockunlock_classroom', 'view': '/admin/english/classroom/view/'});</script>
</asp:Content>
