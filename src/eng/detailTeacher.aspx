<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.detailTeacher" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <asp:Repeater ID="rptLecture" runat="server">
        <ItemTemplate><article class="teacher"><h2><%# Eval("fullname") %></h2><img src="<%# Eval("avatar") %>" alt="" /><p><%# Eval("technique") %></p><p><%# Eval("birthday") %></p>
            <p><%# Eval("description") %></p><div><%# Eval("contents") %></div></article></ItemTemplate>
    </asp:Repeater>
</asp:Content>
