<%@ Page Title="Thực hành" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.english.practices.practice_list" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Thực hành</h2>
</asp:Content>
