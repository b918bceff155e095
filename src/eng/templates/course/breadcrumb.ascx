<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.course.breadcrumb" %>
<p><a href="/">Trang chủ</a> &rsaquo; <asp:Literal ID="ltrUrl" runat="server" /></p>
<h2><asp:Literal ID="ltrTitle" runat="server" /></h2>
