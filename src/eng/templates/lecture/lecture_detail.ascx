<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.lecture.lecture_detail" %>
<h3>Luyện tập</h3>
