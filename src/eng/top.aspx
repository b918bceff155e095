<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.top" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Top</h2>
    <asp:Repeater ID="rptTeach" runat="server">
        <ItemTemplate><article class="teacher"><img src="<%# Eval("Image") %>" alt="" /><h3><%# Eval("Name") %></h3><p><%# Eval("Technique") %></p><p><%# Eval("Description") %></p></article></ItemTemplate>
    </asp:Repeater>
</asp:Content>
