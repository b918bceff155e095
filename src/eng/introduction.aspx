<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.introduction" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <asp:Repeater ID="rptIntroduction" runat="server">
        <ItemTemplate><article><h2><%# Eval("title") %></h2><p><%# Eval("date") %></p><div><%# Eval("contents") %></div></article></ItemTemplate>
    </asp:Repeater>
</asp:Content>
