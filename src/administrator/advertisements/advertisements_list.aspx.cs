/*
 * Page class for the advertisements list whose load handler is empty, so it adds no request logic.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using VQData;
using VQModel;

namespace BRARALOR.administrator.advertisements
{
    public class advertisements_list : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
