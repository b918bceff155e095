<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.testdetail" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2><asp:Literal ID="ltrDethi" runat="server" /><asp:Literal ID="ltrTitle" runat="server" /></h2>
    <div id="media"></div>
    <form id="test"><div id="listen"></div><div id="read"></div><button type="submit">Nộp bài</button></form>
    <div id="result"></div>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        var testId = <%= Id %>, user = '<%= HttpUtility.JavaScriptStringEncode(user) %>', handler = '/eng/test/handler', ids = [];
        function parts(list) {
            return list.map(function (p) {
                return '<section><h3>' + site.esc(p.title) + '</h3><p>' + (p.description || '') + '</p>' + p.question.map(function (q) {
                    ids.push(q.question_id);
                    return '<div>' + (q.images ? '<img src="' + site.esc(q.images) + '" alt="" />' : '') + (q.description || '') + '<p>' + q.question + '</p></div>';
                }).join('') + '</section>';
            }).join('');
        }
        site.json(handler, { view_test_listen: 1, Id: testId }).then(function (r) {
            document.getElementById('listen').insertAdjacentHTML('afterbegin', parts(r.listen));
            document.getElementById('media').innerHTML = r.media.map(function (m) { return '<audio controls src="' + site.esc(m.mp3) + '"></audio>'; }).join('');
        });
        site.json(handler, { view_test_read: 1, Id: testId }).then(function (r) { document.getElementById('read').innerHTML = parts(r.read); });
        site.form('test', function (f) {
            site.json(handler, { showresult: JSON.stringify(site.answers(f, ids, 'question_id')), Id: testId }).then(function (r) {
                var right = r.filter(function (a) { return a.result === 'True'; }).length, point = r.length ? Math.round(right * 990 / r.length) : 0;
                document.getElementById('result').innerHTML = '<p>Điểm: <b id="point">' + point + '</b></p>' + site.results(r, 'question_id');
                if (user) site.call(handler, { saveresult: 1, Id: testId, user: user, point: point });
            });
        });
    </script>
</asp:Content>
