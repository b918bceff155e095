<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.home.main" %>
<section>
    <h2>Khóa học</h2>
    <asp:Repeater ID="rptCourse" runat="server">
        <ItemTemplate><article class="course"><img src="<%# Eval("Images") %>" alt="" /><h3><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></h3><p><%# Eval("Description") %></p></article></ItemTemplate>
    </asp:Repeater>
</section>
<section>
    <asp:Repeater ID="rptHot" runat="server">
        <ItemTemplate><article class="hot"><img src="<%# Eval("Images") %>" alt="" /><h3><a href="<%# Eval("Url") %>"><%# Eval("Title") %></a></h3>
            <p><a href="<%# Eval("Category") %>"><%# Eval("CateTitle") %></a> <%# Eval("PublishDate") %></p><p><%# Eval("Description") %></p></article></ItemTemplate>
    </asp:Repeater>
</section>
<section>
    <ul>
        <asp:Repeater ID="rptCate" runat="server">
            <ItemTemplate><li><a href="#cate<%# Eval("CateId") %>"><%# Eval("CateTitle") %></a></li></ItemTemplate>
        </asp:Repeater>
    </ul>
    <asp:Repeater ID="rptCateNews" runat="server">
        <ItemTemplate>
            <div id="cate<%# Eval("CateId") %>"><h3><%# Eval("CateTitle") %></h3>
                <asp:Repeater runat="server" DataSource='<%# Eval("News") %>'>
                    <ItemTemplate><p><img src="<%# Eval("Images") %>" alt="" /> <a href="<%# Eval("Url") %>"><%# Eval("Title") %></a> <%# Eval("CreateDate") %></p></ItemTemplate>
                </asp:Repeater>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</section>
