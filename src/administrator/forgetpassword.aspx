<%@ Page Language="C#" Inherits="BRARALOR.administrator.forgetpassword" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Quên mật khẩu</title>
    <script src="/administrator/templates/admin.js"></script>
</head>
<body>
    <h1>Quên mật khẩu</h1>
    <form id="forget">
        <p><label>E-mail <input name="email" /></label></p>
        <p><button type="submit">Gửi mật khẩu</button> <a href="/admin/login">Đăng nhập</a></p>
    </form>
    <p id="msg"></p>
    <script>
        var form = document.getElementById('forget');
        form.onsubmit = function (e) {
            e.preventDefault();
            admin.call('/admin/login/handler', { forgetpassword: 1, email: form.email.value })
                .then(function (text) { admin.say(text === 'Success' ? 'Mật khẩu đã được gửi tới e-mail của bạn.' : 'Không tìm thấy e-mail này.'); });
        };
    </script>
</body>
</html>
