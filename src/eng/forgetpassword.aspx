<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.forgetpassword" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Quên mật khẩu</h2>
    <form id="forget">
        <p><label>E-mail <input name="email" type="email" required /></label></p>
        <p><button type="submit">Gửi mật khẩu</button></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        site.form('forget', function (f) {
            site.call('/eng/master/handler', { forgetpassword: 1, email: f.email.value }).then(function (t) {
                site.say(t === 'Success' ? 'Mật khẩu đã được gửi tới e-mail của bạn.' : 'Không tìm thấy e-mail này.');
            });
        });
    </script>
</asp:Content>
