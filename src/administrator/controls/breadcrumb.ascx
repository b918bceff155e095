<%@ Control Language="C#" Inherits="BRARALOR.administrator.controls.breadcrumb" %>
<p><a href="/admin">Trang quản trị</a> &rsaquo; <%: Page.Title %></p>
