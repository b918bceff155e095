namespace BRARALOR.eng
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.PlaceHolder pCarousel;

        protected global::System.Web.UI.WebControls.PlaceHolder pMain;
    }
}
