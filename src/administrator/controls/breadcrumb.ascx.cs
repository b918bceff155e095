/*
 * User control for the admin breadcrumb, loaded by the backend master page.
 */
using System;
using System.Linq.Expressions;
using System.Web.UI;
using VQData;
using VQModel;

namespace BRARALOR.administrator.controls
{
    public class breadcrumb : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
