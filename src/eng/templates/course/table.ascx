<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.course.table" %>
<section>
    <h3>Bài học</h3>
    <asp:Repeater ID="rptTable" runat="server">
        <ItemTemplate><div class="<%# Css(Container.ItemIndex) %>"><i class="<%# Icon(Container.ItemIndex) %>"></i><img src="<%# Eval("images") %>" alt="" />
            <a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("level") %></div></ItemTemplate>
    </asp:Repeater>
</section>
