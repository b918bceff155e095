<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.footer" %>
<footer>
    <h3>Bài học mới</h3>
    <ul>
        <asp:Repeater ID="rptLecture" runat="server">
            <ItemTemplate><li><a href="<%# Eval("url") %>"><%# Eval("title") %></a> (<%# Eval("hit") %>)</li></ItemTemplate>
        </asp:Repeater>
    </ul>
    <p id="info_company"><asp:Literal ID="ltrInfoCompany" runat="server" /></p>
</footer>
