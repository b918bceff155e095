/*
 * Shows one active introduction chosen by the introductionId route value. It binds the record to a
 * single-item repeater and copies its title, meta description and meta keywords to the page.
 */
using System;
using VQData;
using VQModel;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace BRARALOR.eng
{
    public partial class introduction : System.Web.UI.Page
    {
        public int introductionId;
        protected void Page_Load(object sender, EventArgs e)
        {
            introductionId = 0;
            if (RouteData.Values["introductionId"] != null)
            {
                // A non-numeric route value leaves introductionId at 0, so no lookup is made and
                // nothing is shown.
                int.TryParse(RouteData.Values["introductionId"].ToString(), out introductionId);
            }
            if (introductionId > 0)
            {
                ViewIntroductionDetail(introductionId);
            }
        }

        private void ViewIntroductionDetail(int Id)
        {
            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            core_introduction introduction = ui.Get<core_introduction>(i => i.introduction_id.Equals(Id) && i.active.Equals(true));
            if (introduction != null)
            {
                // A repeater needs a collection, so the single record is wrapped in a one-item
                // list.
                rptIntroduction.DataSource = new List<VQModel.core_introduction> { introduction};
                rptIntroduction.DataBind();

                this.Page.Title = introduction.title;
                this.Page.MetaDescription = introduction.metadescription;
                this.Page.MetaKeywords = introduction.metakeyword;
            }

            // When the id is inactive or unknown, the repeater stays unbound and the page title is
            // left unchanged.
            ui.Dispose();
        }
    }
}
