/*
 * Page code-behind with an empty load handler that does no work.
 */
using System;

namespace BRARALOR.administrator.english.tests
{
    public partial class test_view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
