<%@ Page Language="C#" Inherits="BRARALOR.eng.popupQuestion" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Câu hỏi</title>
    <script src="/eng/js/site.js"></script>
</head>
<body>
    <div><%= description %></div>
    <% if (!string.IsNullOrEmpty(images)) { %><img src="<%= images %>" alt="" /><% } %>
    <% if (!string.IsNullOrEmpty(file)) { %><audio controls><source src="<%= file %>" type="audio/<%= mime %>" /></audio><% } %>
    <form id="question"><p><%= question %></p><button type="submit">Kiểm tra</button></form>
    <div id="msg"></div>
    <script>
        // The question handler hands the posted answers back as they were sent.
        site.form('question', function (f) {
            var answers = site.answers(f, ['<%= questionId %>'], 'question_id');
            site.json('/eng/question/handler', { result: JSON.stringify(answers) }).then(function (r) {
                document.getElementById('msg').textContent = r.map(function (a) { return a.question_id + ': ' + a.answer; }).join(', ');
            });
        });
    </script>
</body>
</html>
