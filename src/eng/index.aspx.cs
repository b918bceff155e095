/*
 * Builds the home page by loading a carousel user control and a main user control into their
 * placeholders, then takes the page title from the site configuration.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARALOR.administrator.core.sources;
using System.Collections.Generic;

namespace BRARALOR.eng
{
    public partial class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Control CarouselControl = LoadControl("~/eng/templates/home/carousel.ascx");
            pCarousel.Controls.Add(CarouselControl);

            Control LectureNewControl = LoadControl("~/eng/templates/home/main.ascx");
            pMain.Controls.Add(LectureNewControl);

            ConfigData _configData = new ConfigData();
            Dictionary<string, string> configs = _configData.GetConfigToDic();
            // The dictionary indexer throws KeyNotFoundException if the configuration has no
            // title_web entry.
            this.Page.Title = configs["title_web"];
        }
    }
}
