/*
 * Shows one user's account and English profile details, found through the username route value.
 * The core_user record is looked up with the username after it goes through Encrypt(true). The
 * email is shown after it goes through Decrypt(true). The profile is read from a second data
 * context using the account's user_id. All five displayed values are HTML-encoded. If the account
 * is missing, nothing is filled in. If only the profile is missing, the name, address and phone
 * literals stay unset.
 */
#region

using System;
using System.Web.UI.WebControls;
using VQData;
using VQModel;

#endregion

namespace BRARALOR.administrator.english.level
{
    public partial class view : System.Web.UI.Page
    {
        private string username;

        protected Literal ltrUserName;
        protected Literal ltrEmail;
        protected Literal ltrFullName;
        protected Literal ltrAddress;
        protected Literal ltrPhone;

        protected void Page_Load(object sender, EventArgs e)
        {
            username = string.Empty;
            if (RouteData.Values["username"] != null)
            {
                username = RouteData.Values["username"].ToString();
                var db = new UILayer<CoreModelDataContext>();
                // The stored username is compared with the route value only after Encrypt(true) is
                // applied to that value.
                var account = db.Get<core_user>(p => p.username.Equals(username.Encrypt(true)));
                if (account != null)
                {
                    ltrUserName.Text = Server.HtmlEncode(username);
                    ltrEmail.Text = Server.HtmlEncode(account.email.Decrypt(true));
                    var db2 = new UILayer<EnglishModelDataContext>();
                    var profile = db2.Get<eng_profile>(p => p.user_id.Equals(account.user_id));
                    if (profile != null)
                    {
                        ltrFullName.Text = Server.HtmlEncode(profile.fullname);
                        ltrAddress.Text = Server.HtmlEncode(profile.address);
                        ltrPhone.Text = Server.HtmlEncode(profile.phone);

                    }
                    db.Dispose();
                    db2.Dispose();
                }
            }


            
        }
    }
}
