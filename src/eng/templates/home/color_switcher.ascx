<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.color_switcher" %>
