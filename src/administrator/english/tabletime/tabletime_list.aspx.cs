/*
 * Page code-behind with an empty load handler that does no work.
 */
using System;

namespace BRARALOR.administrator.english.tabletime
{
    public partial class tabletime_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
