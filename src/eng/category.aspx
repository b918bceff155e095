<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.category" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2><asp:Literal ID="ltrTitle" runat="server" /></h2>
    <asp:Repeater ID="rptListNews" runat="server">
        <ItemTemplate><article class="news"><img src="<%# Eval("Images") %>" alt="" /><h3><a href="<%# Eval("Link") %>"><%# Eval("Title") %></a></h3><p><%# Eval("CreateDate") %></p><p><%# Eval("Des") %></p></article></ItemTemplate>
    </asp:Repeater>
    <aside>
        <asp:Repeater ID="rptAdvertisement" runat="server">
            <ItemTemplate><a href="<%# Eval("Url") %>"><img src="<%# Eval("Images") %>" width="<%# Eval("W") %>" height="<%# Eval("H") %>" alt="" /></a></ItemTemplate>
        </asp:Repeater>
    </aside>
</asp:Content>
