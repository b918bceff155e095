// Public site: calls to the handlers under /eng/.../handler, forms posted to them, and the master page's menu.
var site = {
    call: function (url, params) {
        return fetch(url, { method: 'POST', credentials: 'same-origin', body: new URLSearchParams(params) })
            .then(function (r) { return r.text(); });
    },
    json: function (url, params) { return site.call(url, params).then(JSON.parse); },
    esc: function (s) { return String(s == null ? '' : s).replace(/[&<>"']/g, function (c) { return '&#' + c.charCodeAt(0) + ';'; }); },
    say: function (text) { document.getElementById('msg').textContent = text; },
    // The named inputs of a form as an object.
    values: function (form) {
        var row = {};
        [].forEach.call(form.elements, function (e) { if (e.name) row[e.name] = e.type === 'checkbox' ? e.checked : e.value; });
        return row;
    },
    // Calls send(form) instead of submitting the form.
    form: function (id, send) {
        var form = document.getElementById(id);
        form.onsubmit = function (e) { e.preventDefault(); send(form); };
        return form;
    },
    // The answers typed or chosen in inputs named "key" + id, lower-cased as the handlers compare them.
    answers: function (box, ids, idName) {
        return ids.map(function (id) {
            var row = {}, chosen = box.querySelector('[name="key' + id + '"]:checked') || box.querySelector('input[type=text][name="key' + id + '"]');
            row[idName] = String(id);
            row.answer = chosen ? chosen.value.trim().toLowerCase() : '';
            return row;
        });
    },
    results: function (list, idName) {
        return '<ul>' + list.map(function (r) {
            return '<li data-result="' + site.esc(r[r.question ? 'question' : idName]) + '">' + site.esc(r.question || r[idName]) + ': ' + site.esc(r.selected) + ' &rarr; '
                + (r.result === 'True' ? 'Đúng' : 'Sai, đáp án: ' + site.esc(r.answer)) + (r.explain ? ' (' + site.esc(r.explain) + ')' : '') + '</li>';
        }).join('') + '</ul>';
    }
};

document.addEventListener('DOMContentLoaded', function () { site.json('/eng/master/handler', { master: 1 }).then(function (m) {
    var link = function (i) { return '<a href="' + site.esc(i.url || i.Url) + '">' + site.esc(i.title || i.Title) + '</a>'; };
    var group = function (title, items) {
        return '<li>' + title + '<ul>' + items.map(function (i) {
            return '<li>' + link(i) + (i.Sub && i.Sub.length ? '<ul>' + i.Sub.map(function (s) { return '<li>' + link(s) + '</li>'; }).join('') + '</ul>' : '') + '</li>';
        }).join('') + '</ul></li>';
    };
    document.getElementById('menu').innerHTML = '<li><a href="/">Trang chủ</a></li>' + group('Khóa học', m.course) + group('Lớp offline', m.offline)
        + group('Tin tức', m.news) + group('Giới thiệu', m.introduction) + '<li>' + link(m.contact) + '</li>';
    var user = document.getElementById('user');
    if (m.username) {
        user.innerHTML = '<a href="/thanh-vien/' + encodeURIComponent(m.username) + '/">' + site.esc(m.username) + '</a> | <a href="#" id="logout">Thoát</a>';
        document.getElementById('logout').onclick = function () {
            site.call('/eng/master/handler', { logout: 1 }).then(function () { location.href = '/'; });
            return false;
        };
    } else {
        user.innerHTML = '<a href="/dang-nhap">Đăng nhập</a> | <a href="/dang-ky">Đăng ký</a>';
    }
}); });
