<%@ Page Title="Thành viên" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.level.view" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thành viên</h2>
    <p><a href="/admin/english/level">Kết quả thi</a></p>
    <table border="1" cellpadding="4">
        <tr><th>Tên đăng nhập</th><td><asp:Literal ID="ltrUserName" runat="server" /></td></tr>
        <tr><th>E-mail</th><td><asp:Literal ID="ltrEmail" runat="server" /></td></tr>
        <tr><th>Họ tên</th><td><asp:Literal ID="ltrFullName" runat="server" /></td></tr>
        <tr><th>Địa chỉ</th><td><asp:Literal ID="ltrAddress" runat="server" /></td></tr>
        <tr><th>Điện thoại</th><td><asp:Literal ID="ltrPhone" runat="server" /></td></tr>
    </table>
</asp:Content>
