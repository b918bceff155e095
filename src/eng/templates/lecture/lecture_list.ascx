<%@ Control Language="C#" Inherits="BRARALOR.eng.templates.lecture.lecture_list" %>
<h3>Bài học cùng trình độ</h3>
