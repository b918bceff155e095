<%@ Page Title="Kết quả thi" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.level.list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Kết quả thi</h2>
    <form id="search"><input name="keyword" placeholder="Tên thành viên" /> <button type="submit">Tìm</button></form>
    <p>Trình độ: <select id="band"><option>All</option><option>Beginning</option><option>Intermediate</option><option>Advanced</option>
        <option>Working</option><option>Proficiency</option><option>Professional</option></select></p>
    <div id="list"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>
        var results = { 'handler': '/admin/english/level/handler', 'list': 'list', 'search': 'search', 'key': 'username', 'columns': ['id', 'test_id', 'username', 'point', 'level', 'date'], 'view': '/admin/english/level/view/' };
        admin.list(results);
        document.getElementById('band').onchange = function () { results.list = 'select'; results.params = { select: this.value }; admin.list(results); };
    </script>
</asp:Content>
