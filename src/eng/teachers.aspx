<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.teachers" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Đội ngũ giáo viên</h2>
    <asp:Repeater ID="rptTeach" runat="server">
        <ItemTemplate><article class="teacher"><img src="<%# Eval("images") %>" alt="" /><h3><a href="<%# Eval("url") %>"><%# Eval("uen_name") %></a></h3><p><%# Eval("technique") %></p><p><%# Eval("description") %></p></article></ItemTemplate>
    </asp:Repeater>
</asp:Content>
