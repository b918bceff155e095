/*
 * Builds the shared frame of pages using this master: on each load it creates the header, top
 * menu, footer and colour-switcher user controls and adds each to its own placeholder.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.eng
{
    public partial class English : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Dynamically loaded controls are not rebuilt from view state, so they are added again
            // on every request, postbacks included.
            Control ctrHeader = LoadControl("~/eng/templates/home/header.ascx");
            pHeader.Controls.Add(ctrHeader);

            Control ctrMenuTop = LoadControl("~/eng/templates/home/menutop.ascx");
            pMenuTop.Controls.Add(ctrMenuTop);

            Control ctrFooter = LoadControl("~/eng/templates/home/footer.ascx");
            pFooter.Controls.Add(ctrFooter);

            Control ctrColorSwitch = LoadControl("~/eng/templates/home/color_switcher.ascx");
            pColorSwitch.Controls.Add(ctrColorSwitch);
        }
    }
}
