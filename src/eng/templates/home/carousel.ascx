<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.carousel" %>
<section><h1>Học tiếng Anh trực tuyến</h1></section>
