/*
 * Page code-behind with an empty load handler that does no work.
 */
using System;

namespace BRARALOR.administrator.english.question
{
    public partial class question_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
