<%@ Page Title="Đề thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tests.test_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đề thi</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/test/handler', 'add': 'add_test', 'view': 'view_test', 'entity': 'test', 'key': 'test_id', 'back': '/admin/english/test', 'fields': [['course_id', 'select', 'course'], ['code'], ['title'], ['description', 'area'], ['images'], ['files'], ['time', 'int'], ['isrequest', 'bool'], ['orderby', 'int'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
