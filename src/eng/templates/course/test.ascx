<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.course.test" %>
<section>
    <h3>Đề thi</h3>
    <asp:Repeater ID="rptTest" runat="server">
        <ItemTemplate><p><a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("date") %> <%# Eval("description") %></p></ItemTemplate>
    </asp:Repeater>
</section>
