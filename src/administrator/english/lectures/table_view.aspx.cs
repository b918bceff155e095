/*
 * Page code-behind whose load handler does no work of its own.
 */
#region

using System;

#endregion

namespace BRARALOR.administrator.english.lectures
{
    public partial class table_view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
