<%@ Application Codebehind="Global.asax.cs" Inherits="BRARALOR.Global" Language="C#" %>
