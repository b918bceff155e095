/*
 * Page code-behind whose load handler does no work of its own.
 */
using System;

namespace BRARALOR.administrator.english.teacher
{
    public partial class teacher_view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
