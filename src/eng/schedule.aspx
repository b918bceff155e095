<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.schedule" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Lịch khai giảng</h2>
    <asp:Repeater ID="rptSchedule" runat="server">
        <ItemTemplate><article class="schedule"><h3><%# Eval("title") %></h3><p><%# Eval("createdate") %> - <%# Eval("enddate") %></p><div><%# Eval("contents") %></div></article></ItemTemplate>
    </asp:Repeater>
</asp:Content>
