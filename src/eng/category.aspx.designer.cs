namespace BRARALOR.eng
{
    public partial class category
    {
        protected global::System.Web.UI.WebControls.Literal ltrTitle;

        protected global::System.Web.UI.WebControls.Repeater rptListNews;

        protected global::System.Web.UI.WebControls.Repeater rptAdvertisement;
    }
}
