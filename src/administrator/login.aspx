<%@ Page Language="C#" Inherits="BRARALOR.administrator.login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Đăng nhập quản trị</title>
    <script src="/administrator/templates/admin.js"></script>
</head>
<body>
    <h1>Đăng nhập quản trị</h1>
    <form id="login">
        <p><label>Tên đăng nhập hoặc e-mail <input name="username" /></label></p>
        <p><label>Mật khẩu <input name="password" type="password" /></label></p>
        <p><label><input name="remember" type="checkbox" /> Ghi nhớ</label></p>
        <p><button type="submit">Đăng nhập</button> <a href="/admin/forgetpassword">Quên mật khẩu?</a></p>
    </form>
    <p id="msg"></p>
    <script>
        var form = document.getElementById('login');
        form.onsubmit = function (e) {
            e.preventDefault();
            admin.call('/admin/login/handler', { username: form.username.value, password: form.password.value, remember: form.remember.checked })
                .then(function (text) { if (text === 'True') location.href = '/admin'; else admin.say('Sai tên đăng nhập hoặc mật khẩu.'); });
        };
    </script>
</body>
</html>
