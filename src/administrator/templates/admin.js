// Admin pages: calls to the JSON handlers (admin/.../handler) and plain rendering of their lists and forms.
var admin = {
    call: function (url, params, body) {
        return fetch(url, { method: 'POST', credentials: 'same-origin', body: body || new URLSearchParams(params) })
            .then(function (r) { return r.text(); });
    },
    json: function (url, params) { return admin.call(url, params).then(JSON.parse); },
    esc: function (s) { return String(s == null ? '' : s).replace(/[&<>"']/g, function (c) { return '&#' + c.charCodeAt(0) + ';'; }); },
    say: function (text) { document.getElementById('msg').textContent = text; },

    // A list of rows: c = {handler, list, key, columns, raw (columns shown as HTML), edit, view, del, lock, search, paged, params}
    list: function (c) {
        var page = 1, box = document.getElementById('list');
        function show(reply) {
            var rows = reply.list || reply, html = '<table border="1" cellpadding="4"><tr>';
            c.columns.forEach(function (col) { html += '<th>' + col + '</th>'; });
            html += '<th></th></tr>';
            rows.forEach(function (r) {
                var id = admin.esc(r[c.key]);
                html += '<tr data-id="' + id + '">';
                c.columns.forEach(function (col) { html += '<td>' + ((c.raw || []).indexOf(col) >= 0 ? r[col] : admin.esc(r[col])) + '</td>'; });
                html += '<td>' + (c.edit ? '<a href="' + c.edit + id + '">Sửa</a> ' : '') + (c.view ? '<a href="' + c.view + id + '">Xem</a> ' : '')
                    + (c.lock ? '<button data-do="' + c.lock + '">' + (r.active ? 'Khóa' : 'Mở') + '</button> ' : '')
                    + (c.del ? '<button data-do="' + c.del + '">Xóa</button>' : '') + '</td></tr>';
            });
            html += '</table>';
            if (reply.totalPage) {
                html += '<p>';
                for (var p = 1; p <= reply.totalPage; p++) html += '<a href="#" data-page="' + p + '">' + p + '</a> ';
                html += '</p>';
            }
            box.innerHTML = html;
        }
        function load(params) { return admin.json(c.handler, Object.assign({}, params, c.params)).then(show); }
        var again = box.load;
        box.load = load;
        if (again) return load({ [c.list]: 1, page: page });
        box.addEventListener('click', function (e) {
            var t = e.target, act = t.getAttribute('data-do'), p = t.getAttribute('data-page');
            if (p) { e.preventDefault(); page = +p; box.load({ [c.list]: 1, page: page }); }
            if (act && (act !== c.del || confirm('Xóa?'))) box.load({ [act]: t.closest('tr').getAttribute('data-id'), page: page });
        });
        var form = document.getElementById('search');
        if (form) form.addEventListener('submit', function (e) {
            e.preventDefault();
            var keyword = form.keyword.value;
            keyword ? box.load({ [c.search]: 1, keyword: keyword }) : box.load({ [c.list]: 1, page: page });
        });
        return load({ [c.list]: 1, page: page });
    },

    // A form for one row: c = {handler, add, view, entity, key, id, back, fields: [[name, type, options]]}
    // types: text (default), area, int, bool, select (options from the view reply), checks (array of ids or names)
    edit: function (c) {
        var form = document.getElementById('edit'), html = '';
        c.fields.forEach(function (f) {
            var name = f[0], type = f[1] || 'text', input;
            if (type === 'area') input = '<textarea name="' + name + '" rows="4" cols="60"></textarea>';
            else if (type === 'bool') input = '<input type="checkbox" name="' + name + '">';
            else if (type === 'select') input = '<select name="' + name + '"><option value="">--</option></select>';
            else if (type === 'checks') input = '<span data-checks="' + name + '"></span>';
            else input = '<input name="' + name + '"' + (type === 'int' ? ' type="number"' : '') + '>';
            html += '<p><label>' + name + ' ' + input + '</label></p>';
        });
        form.innerHTML = html + '<p><button type="submit">Lưu</button></p>';
        function checks(name, items) {
            form.querySelector('[data-checks="' + name + '"]').innerHTML = items.map(function (o) {
                return '<label><input type="checkbox" value="' + admin.esc(o.id) + '"' + (o.check ? ' checked' : '') + '>' + admin.esc(o.title) + '</label> ';
            }).join('');
        }
        // c.cmd = [select, checks]: a new choice in the select reloads the check list from the handler's cmd=<value> reply
        if (c.cmd) form[c.cmd[0]].addEventListener('change', function () {
            (this.value ? admin.json(c.handler, { cmd: this.value }) : Promise.resolve([])).then(function (items) { checks(c.cmd[1], items); });
        });
        function fill(reply) {
            c.fields.forEach(function (f) {
                var items = reply[f[2]];
                if (f[1] === 'select' && items) items.forEach(function (o) {
                    form[f[0]].insertAdjacentHTML('beforeend', '<option value="' + admin.esc(o.id) + '"' + (o.check ? ' selected' : '') + '>' + admin.esc(o.title) + '</option>');
                });
                if (f[1] === 'checks' && items) checks(f[0], items);
            });
            var row = reply[c.entity];
            if (row) c.fields.forEach(function (f) {
                var el = form[f[0]], v = row[f[0]];
                if (!el || f[1] === 'checks' || (f[1] === 'select' && v == null)) return;
                if (f[1] === 'bool') el.checked = !!v; else el.value = v == null ? '' : v;
            });
        }
        form.addEventListener('submit', function (e) {
            e.preventDefault();
            var row = {};
            row[c.key] = c.id || 0;
            c.fields.forEach(function (f) {
                var el = form[f[0]], t = f[1];
                if (t === 'checks') row[f[0]] = [].map.call(form.querySelectorAll('[data-checks="' + f[0] + '"] input:checked'), function (i) { return /^-?\d+$/.test(i.value) ? +i.value : i.value; });
                else if (t === 'bool') row[f[0]] = el.checked;
                else if (t === 'int' || (t === 'select' && /^-?\d+$/.test(el.value))) row[f[0]] = el.value === '' ? null : +el.value;
                else row[f[0]] = t === 'select' && el.value === '' ? null : el.value;
            });
            admin.call(c.handler, { [c.add]: JSON.stringify(row) }).then(function (text) {
                admin.say(text);
                if (c.back && !/Exist|Error/.test(text)) location.href = c.back;
            });
        });
        return c.view ? admin.json(c.handler, { [c.view]: 1, Id: c.id }).then(fill) : Promise.resolve();
    },

    // One row shown read-only: c = {handler, view, entity, id}
    show: function (c) {
        return admin.json(c.handler, { [c.view]: 1, Id: c.id }).then(function (reply) {
            var row = reply[c.entity] || {}, html = '<table border="1" cellpadding="4">';
            Object.keys(row).forEach(function (k) { html += '<tr><th>' + k + '</th><td>' + admin.esc(row[k]) + '</td></tr>'; });
            document.getElementById('view').innerHTML = html + '</table>';
        });
    }
};
