<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.classroomdetail" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Khai giảng</h2>
    <asp:Repeater ID="rptClassroom" runat="server">
        <ItemTemplate><article class="classroom"><h3><%# Eval("code") %> - <%# Eval("title") %></h3><p><%# Eval("createdate") %> - <%# Eval("enddate") %></p><div><%# Eval("contents") %></div></article></ItemTemplate>
    </asp:Repeater>
    <h3>Đăng ký học</h3>
    <form id="register">
        <p><label>Lớp <select name="classroom_id"><asp:Literal ID="ltrOption" runat="server" /></select></label></p>
        <p><label>Họ tên <input name="fullname" required /></label></p>
        <p><label>Điện thoại <input name="phone" required /></label></p>
        <p><label>E-mail <input name="email" type="email" /></label></p>
        <p><label>Ghi chú <textarea name="contents" rows="3" cols="60"></textarea></label></p>
        <p><button type="submit">Đăng ký</button></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        site.form('register', function (f) {
            var row = site.values(f);
            row.classroom_id = +row.classroom_id || null;
            site.call('/eng/classroom/handler', { cmd: JSON.stringify(row) }).then(function (t) {
                site.say(t === 'Success' ? 'Đăng ký thành công.' : 'Không đăng ký được, mời bạn thử lại.');
            });
        });
    </script>
</asp:Content>
