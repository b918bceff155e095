<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.lecturedetail" %>
<%@ Register TagPrefix="lecture" TagName="breadcrumb" Src="~/eng/templates/lecture/breadcrumb.ascx" %>
<%@ Register TagPrefix="lecture" TagName="detail" Src="~/eng/templates/lecture/lecture_detail.ascx" %>
<%@ Register TagPrefix="lecture" TagName="list" Src="~/eng/templates/lecture/lecture_list.ascx" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <p><lecture:breadcrumb runat="server" /> <asp:Literal ID="ltrCourse" runat="server" /> &rsaquo; <asp:Literal ID="ltrTable" runat="server" />
        (<asp:Literal ID="ltrLevel" runat="server" />)</p>
    <h2><asp:Literal ID="ltrTitle" runat="server" /></h2>
    <video controls poster="<%= poster %>" width="480"><source src="<%= files %>" type="video/<%= mime %>" /></video>
    <asp:Repeater ID="rptLecture" runat="server">
        <ItemTemplate><article class="lecture" data-hit="<%# Eval("hit") %>"><div><%# Eval("english") %></div><div><%# Eval("vietnam") %></div><div><%# Eval("note") %></div></article></ItemTemplate>
    </asp:Repeater>
    <button id="favorite">Lưu vào bài học yêu thích</button>
    <lecture:detail runat="server" />
    <form id="questions"></form>
    <form id="excercises"></form>
    <form id="comment"><p><label>Bình luận <textarea name="contents" rows="3" cols="60" required></textarea></label></p><button type="submit">Gửi</button></form>
    <lecture:list runat="server" />
    <asp:Repeater ID="rptLectureRelate" runat="server">
        <ItemTemplate><p><img src="<%# Eval("images") %>" alt="" /> <a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("level") %></p></ItemTemplate>
    </asp:Repeater>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        var lectureId = <%= lectureId %>, username = '<%= HttpUtility.JavaScriptStringEncode(username) %>', handler = '/eng/lecture/handler';
        // Questions of the lecture, then exercises; each form is checked by the handler.
        [['questions', 'view_question', 'result_question', 'question_id'], ['excercises', 'view_excercise', 'result_excercise', 'excercise_id']].forEach(function (p) {
            var box = document.getElementById(p[0]);
            site.json(handler, { [p[1]]: 1, Id: lectureId }).then(function (list) {
                if (!list.length) return;
                box.innerHTML = list.map(function (q) {
                    return '<div>' + (q.images ? '<img src="' + site.esc(q.images) + '" alt="" />' : '') + (q.description || '') + '<p>' + q.question + '</p></div>';
                }).join('') + '<button type="submit">Kiểm tra</button><div class="result"></div>';
                site.form(p[0], function () {
                    var answers = site.answers(box, list.map(function (q) { return q[p[3]]; }), p[3]);
                    site.json(handler, { [p[2]]: JSON.stringify(answers), Id: lectureId }).then(function (r) { box.querySelector('.result').innerHTML = site.results(r, p[3]); });
                });
            });
        });
        site.form('comment', function (f) {
            site.call('/eng/comment/handler', { cmd: JSON.stringify({ lecture_id: lectureId, username: username, contents: f.contents.value }) }).then(function () { site.say('Cảm ơn bạn đã góp ý.'); });
        });
        document.getElementById('favorite').onclick = function () {
            if (!username) { location.href = '/dang-nhap'; return; }
            site.call('/eng/profile/handler', { add_favorites: 1, user: username, lecture_id: lectureId }).then(function (t) { site.say(t === 'Success' ? 'Đã lưu.' : 'Bài học đã có trong danh sách.'); });
        };
    </script>
</asp:Content>
