<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.profile" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Trang thành viên <%: user %></h2>
    <form id="info">
        <input type="hidden" name="profile_id" value="0" /><input type="hidden" name="user_id" />
        <p>E-mail: <span id="email"></span>, ngày đăng ký: <span id="createdate"></span>, mã kích hoạt: <span id="code"></span></p>
        <p><label>Họ tên <input name="fullname" /></label></p>
        <p><label>Điện thoại <input name="phone" /></label></p>
        <p><label>Địa chỉ <input name="address" /></label></p>
        <p><label>Sở thích <input name="favorites" /></label></p>
        <p><label>Ảnh đại diện <input name="avatar" /></label></p>
        <p><label>Website <input name="website" /></label></p>
        <p><button type="submit">Lưu thông tin</button></p>
    </form>
    <form id="password"><p><label>Mật khẩu mới <input name="password" type="password" required /></label> <button type="submit">Đổi mật khẩu</button></p></form>
    <form id="active"><p><label>Mã kích hoạt <input name="code" required /></label> <button type="submit">Kích hoạt</button></p></form>
    <h3>Bài học yêu thích</h3><ul id="favorites"></ul>
    <h3>Kết quả thi</h3><ul id="results"></ul>
    <h3>Đề thi của bạn</h3><ul id="tests"></ul><button id="create">Tạo đề thi</button>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        var user = '<%= HttpUtility.JavaScriptStringEncode(user) %>', handler = '/eng/profile/handler';
        var info = document.getElementById('info');
        function item(href, text, more) { return '<li><a href="' + site.esc(href) + '">' + site.esc(text) + '</a> ' + site.esc(more || '') + '</li>'; }
        function load() {
            site.json(handler, { view_profile: 1, user: user }).then(function (p) {
                ['email', 'createdate', 'code'].forEach(function (k) { document.getElementById(k).textContent = p[k] || ''; });
                ['profile_id', 'user_id', 'fullname', 'phone', 'address', 'favorites', 'avatar', 'website'].forEach(function (k) { if (p[k] != null) info[k].value = p[k]; });
            });
            site.json(handler, { lecture_favorites: 1, user: user }).then(function (l) { document.getElementById('favorites').innerHTML = l.map(function (f) { return item(f.Url, f.Title, f.Date); }).join(''); });
            site.json(handler, { list_test: 1, user: user }).then(function (l) { document.getElementById('results').innerHTML = l.map(function (r) { return item(r.Url, r.Title, r.Point + ' - ' + r.Level); }).join(''); });
            site.json(handler, { show_test: 1, user: user }).then(function (l) { document.getElementById('tests').innerHTML = l.map(function (t) { return item(t.Link, t.Title, t.Date); }).join(''); });
        }
        load();
        site.form('info', function (f) {
            var row = site.values(f);
            row.profile_id = +row.profile_id; row.user_id = +row.user_id;
            site.call(handler, { change_profile: JSON.stringify(row) }).then(function (t) { site.say(t === 'Success' ? 'Đã lưu thông tin.' : t); load(); });
        });
        site.form('password', function (f) {
            site.call(handler, { change_pass: 1, user: user, password: f.password.value }).then(function (t) { site.say(t === 'Success' ? 'Đã đổi mật khẩu.' : 'Không đổi được mật khẩu.'); });
        });
        site.form('active', function (f) {
            site.call(handler, { active: 1, user_id: info.user_id.value, code: f.code.value }).then(function () { site.say('Đã kích hoạt.'); load(); });
        });
        document.getElementById('create').onclick = function () {
            site.call(handler, { create_test: 1, user: user }).then(function () { load(); });
        };
    </script>
</asp:Content>
