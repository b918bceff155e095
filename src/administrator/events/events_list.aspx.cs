/*
 * Page code-behind whose Page_Load is empty, so loading the page runs none of its own code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARALOR.administrator.common;

namespace BRARALOR.administrator.events
{
    public partial class events_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
