<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.menutop" %>
<nav><ul id="menu"></ul></nav>
