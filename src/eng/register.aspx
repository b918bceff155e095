<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.register" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Đăng ký thành viên</h2>
    <form id="register">
        <p><label>Tên đăng nhập <input name="username" required /></label></p>
        <p><label>Mật khẩu <input name="password" type="password" required /></label></p>
        <p><label>E-mail <input name="email" type="email" required /></label></p>
        <p><button type="submit">Đăng ký</button></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        site.form('register', function (f) {
            site.call('/eng/register/handler', { cmd: JSON.stringify(site.values(f)) }).then(function (t) {
                site.say(t === 'Success' ? 'Đăng ký thành công, mời bạn đăng nhập.' : 'Tên đăng nhập hoặc e-mail đã có người dùng.');
            });
        });
    </script>
</asp:Content>
