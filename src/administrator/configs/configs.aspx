<%@ Page Title="Cấu hình" Language="C#" MasterPageFile="~/administrator/backend.master" Inherits="BRARALOR.administrator.configs.configs" %>
<asp:Content ContentPlaceHolderID="Content_backend" runat="server">
    <h2>Cấu hình website</h2>
    <form id="configs"></form>
</asp:Content>
<asp:Content ContentPlaceHolderID="Script_backend" runat="server">
    <script>
        var form = document.getElementById('configs');
        admin.json('/admin/configs/handler', { view_configs: 1 }).then(function (list) {
            form.innerHTML = list.map(function (c) {
                return '<p><label>' + admin.esc(c.config_key) + ' <input size="60" name="' + admin.esc(c.config_key) + '" value="' + admin.esc(c.config_value) + '" /></label></p>';
            }).join('') + '<p><button type="submit">Lưu</button></p>';
        });
        form.onsubmit = function (e) {
            e.preventDefault();
            var values = {};
            [].forEach.call(form.querySelectorAll('input'), function (i) { values[i.name] = i.value; });
            admin.call('/admin/configs/handler', { add_configs: JSON.stringify(values) }).then(admin.say);
        };
    </script>
</asp:Content>
