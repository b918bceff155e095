<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.coursedetail" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <asp:PlaceHolder ID="plhBreadcrumb" runat="server" />
    <asp:PlaceHolder ID="plhTable" runat="server" />
    <asp:PlaceHolder ID="plhPractise" runat="server" />
    <asp:PlaceHolder ID="plhTest" runat="server" />
</asp:Content>
