<%@ Page Title="Đổi mật khẩu" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.change_pass" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Đổi mật khẩu</h2>
    <form id="change">
        <p><label>Mật khẩu mới <input name="password_new" type="password" /></label></p>
        <p><button type="submit">Lưu</button></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>
        var form = document.getElementById('change');
        form.onsubmit = function (e) {
            e.preventDefault();
            admin.call('/admin/login/handler', { changepassword: 1, password_new: form.password_new.value }).then(admin.say);
        };
    </script>
</asp:Content>
