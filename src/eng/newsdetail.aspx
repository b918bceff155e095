<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.newsdetail" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <p><a href="/">Trang chủ</a> &rsaquo; <asp:Literal ID="ltrCategory" runat="server" /></p>
    <asp:Repeater ID="rptNews" runat="server">
        <ItemTemplate><article><h2><%# Eval("title") %></h2><p><%# Eval("createdate") %></p><div><%# Eval("contents") %></div></article></ItemTemplate>
    </asp:Repeater>
    <h3>Tin liên quan</h3>
    <asp:Repeater ID="rptRelate" runat="server">
        <ItemTemplate><p><img src="<%# Eval("images") %>" alt="" /> <a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("createdate") %></p></ItemTemplate>
    </asp:Repeater>
</asp:Content>
