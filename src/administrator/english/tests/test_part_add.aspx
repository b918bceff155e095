<%@ Page Title="Phần thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.tests.test_part_add" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Phần thi</h2>
    <form id="edit"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>admin.edit({'handler': '/admin/english/test/handler', 'add': 'add_part', 'view': 'view_part', 'entity': 'part', 'key': 'part_id', 'back': '/admin/english/part', 'cmd': ['format', 'question_array_id'], 'fields': [['test_id', 'select', 'test'], ['format', 'select', 'format'], ['question_array_id', 'checks', 'question'], ['title'], ['description', 'area'], ['images'], ['files'], ['orderby', 'int'], ['ishome', 'bool'], ['active', 'bool']], 'id': <%= Id %>});</script>
</asp:Content>
