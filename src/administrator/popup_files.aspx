<%@ Page Language="C#" Inherits="BRARALOR.administrator.popup_files" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Quản lý tệp</title>
    <script src="/administrator/templates/admin.js"></script>
</head>
<body>
    <h1>Quản lý tệp</h1>
    <p><select id="folders"></select>
        <input id="newfolder" placeholder="uploads/thu-muc-moi" /> <button id="add">Tạo thư mục</button></p>
    <form id="upload"><input type="file" name="Filedata" /> <button type="submit">Tải lên</button></form>
    <p id="msg"></p>
    <div id="files"></div>
    <script>
        var start = '<%= HttpUtility.JavaScriptStringEncode(name) %>', folders = document.getElementById('folders'), files = document.getElementById('files');
        var handler = '/admin/files/handler';
        function showFolders(list) {
            var current = folders.value || start || 'uploads';
            folders.innerHTML = list.map(function (f) { return '<option' + (f === current ? ' selected' : '') + '>' + admin.esc(f) + '</option>'; }).join('');
            showFiles();
        }
        function showFiles(html) {
            if (html != null) { files.innerHTML = html; return; }
            admin.call(handler, { show_file: folders.value }).then(function (h) { files.innerHTML = h; });
        }
        admin.json(handler, { show_folder: 1 }).then(showFolders);
        folders.onchange = function () { showFiles(); };
        document.getElementById('add').onclick = function () {
            admin.json(handler, { folder_add: document.getElementById('newfolder').value }).then(showFolders);
        };
        document.getElementById('upload').onsubmit = function (e) {
            e.preventDefault();
            var data = new FormData(this);
            data.append('folder_upload', folders.value);
            admin.call(handler, null, data).then(showFiles);
        };
        files.onclick = function (e) {
            var url = e.target.classList.contains('close') && e.target.getAttribute('name');
            if (url && confirm('Xóa ' + url + '?')) admin.call(handler, { deletef: url.replace(/^\//, ''), select: folders.value }).then(showFiles);
        };
    </script>
</body>
</html>
