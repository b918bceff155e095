<%@ Page Language="C#" MasterPageFile="~/eng/English.Master" Inherits="BRARALOR.eng.contact" %>
<asp:Content ContentPlaceHolderID="plhContent" runat="server">
    <h2>Liên hệ</h2>
    <form id="contact">
        <p><label>Họ tên <input name="fullname" required /></label></p>
        <p><label>E-mail <input name="email" type="email" required /></label></p>
        <p><label>Điện thoại <input name="phone" /></label></p>
        <p><label>Địa chỉ <input name="address" /></label></p>
        <p><label>Nội dung <textarea name="contents" rows="5" cols="60" required></textarea></label></p>
        <p><button type="submit">Gửi</button></p>
    </form>
</asp:Content>
<asp:Content ContentPlaceHolderID="plhScript" runat="server">
    <script>
        site.form('contact', function (f) {
            site.call('/eng/contact/handler', { cmd: JSON.stringify(site.values(f)) }).then(function (t) {
                site.say(t === 'Success' ? 'Cảm ơn bạn, chúng tôi sẽ trả lời sớm.' : 'Không gửi được, mời bạn thử lại.');
            });
        });
    </script>
</asp:Content>
