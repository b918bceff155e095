<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.table" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <p><a href="/">Trang chủ</a> &rsaquo; <asp:Literal ID="ltrCourse" runat="server" /> &rsaquo; <asp:Literal ID="ltrActive" runat="server" /></p>
    <h2><asp:Literal ID="ltrTitle" runat="server" /></h2>
    <asp:Repeater ID="rptTable" runat="server">
        <ItemTemplate>
            <section class="table"><h3><img src="<%# Eval("images") %>" alt="" /> <%# Eval("title") %></h3>
                <asp:Repeater runat="server" DataSource='<%# Eval("lectures") %>'>
                    <ItemTemplate><p><a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("tTitle") %></p></ItemTemplate>
                </asp:Repeater>
            </section>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rptLectureNoTable" runat="server">
        <ItemTemplate><p class="lecture"><img src="<%# Eval("images") %>" alt="" /> <a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("tTitle") %></p></ItemTemplate>
    </asp:Repeater>
</asp:Content>
