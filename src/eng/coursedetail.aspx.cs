/*
 * Builds the course detail page by loading the breadcrumb, table and test user controls into their
 * placeholders on every request. The page itself reads no route values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.eng
{
    public partial class coursedetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Control ctrBreadcrumb = LoadControl("~/eng/templates/course/breadcrumb.ascx");
            plhBreadcrumb.Controls.Add(ctrBreadcrumb);

            Control ctrTable = LoadControl("~/eng/templates/course/table.ascx");
            plhTable.Controls.Add(ctrTable);

        

            Control ctrTest = LoadControl("~/eng/templates/course/test.ascx");
            plhTest.Controls.Add(ctrTest);
        }
    }
}
