<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.login" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Đăng nhập thành viên</h2>
    <form id="login">
        <p><label>Tên đăng nhập <input name="username" /></label></p>
        <p><label>Mật khẩu <input name="password" type="password" /></label></p>
        <p><label><input name="remember" type="checkbox" /> Ghi nhớ</label></p>
        <p><button type="submit">Đăng nhập</button> <a href="/quen-mat-khau">Quên mật khẩu?</a> <a href="/dang-ky">Đăng ký</a></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        site.form('login', function (f) {
            var v = site.values(f);
            v.login = 1;
            site.call('/eng/master/handler', v).then(function (t) { if (t === 'Success') location.href = '/'; else site.say('Sai tên đăng nhập hoặc mật khẩu.'); });
        });
    </script>
</asp:Content>
