<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.header" %>
<header><a href="/"><b>Trung tâm Anh ngữ</b></a> <span id="user"></span></header>
