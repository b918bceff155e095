/*
 * Loads a test by the testId route value and puts its title into the page title and the ltrDethi
 * literal. If a user is signed in, it records the ticket name. When a test is flagged isrequest,
 * anonymous visitors are redirected to the login route. The id and user name are kept in
 * ThreadStatic static fields, which are reset at the start of each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VQData;
using VQModel;
using System.Web.Security;
using System.Web.Services;

using System.Web.Routing;

namespace BRARALOR.eng
{
    public partial class testdetail : System.Web.UI.Page
    {
        [ThreadStatic]
        public static string user;
        [ThreadStatic]
        public static int Id;
        protected void Page_Load(object sender, EventArgs e)
        {
            // ThreadStatic fields outlive a request on a pooled thread. Resetting them here stops
            // values from an earlier request served on the same thread from carrying over.
            Id = 0;
            user = string.Empty;
            if (Page.RouteData.Values["testId"] != null)
            {
                // If parsing fails, TryParse sets Id to 0, so a non-numeric testId skips ViewTest.
                // For example, "12" loads test 12 and "abc" shows nothing.
                int.TryParse(Page.RouteData.Values["testId"].ToString(), out Id);
            }

            

            if (Id > 0)
            {
                ViewTest(Id);
            }
        }

        void ViewTest(int Id)
        {
            
            var action = new UILayer<EnglishModelDataContext>();

            var obj = action.Get<eng_test>(t => t.test_id == Id);

            if (obj != null)
            {
                this.Page.Title = obj.title;

                FormsAuthenticationTicket ticket = Extension.GetTicket();

                ltrDethi.Text = obj.title;
                // A null isrequest is treated the same as false.
                if (obj.isrequest != null)
                {
                    if (obj.isrequest.Value)
                    {
                        if (ticket != null)
                        {
                            user = ticket.Name;
                            action.Dispose();
                            return;
                        }
                        else
                        {
                            Response.Redirect("/dang-nhap");
                            action.Dispose();
                            return;
                        }
                    }
                }

                // For tests that are not restricted, user stays empty for anonymous visitors.
                if (ticket != null)
                {
                    user = ticket.Name;
                }

                action.Dispose();

            }
        }

        
        
    }
}
