<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.lecture.breadcrumb" %>
<a href="/">Trang chủ</a> &rsaquo;
