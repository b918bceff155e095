/*
 * Page code-behind with an empty load handler that does no work.
 */
#region

using System;

#endregion

namespace BRARALOR.administrator
{
    public partial class forgetpassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
