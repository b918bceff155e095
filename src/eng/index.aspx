<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.index" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <asp:PlaceHolder ID="pCarousel" runat="server" />
    <asp:PlaceHolder ID="pMain" runat="server" />
</asp:Content>
