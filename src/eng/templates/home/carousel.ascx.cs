/*
 * Page_Load does nothing, so the control renders only its markup.
 */
using System;
using BRARALOR;

namespace BRARALOR.eng.templates.home
{
    public partial class carousel : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
