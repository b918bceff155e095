namespace BRARALOR.eng
{
    public partial class English
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder plhHeader;

        protected global::System.Web.UI.WebControls.PlaceHolder pColorSwitch;

        protected global::System.Web.UI.WebControls.PlaceHolder pHeader;

        protected global::System.Web.UI.WebControls.PlaceHolder pMenuTop;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder plhContent;

        protected global::System.Web.UI.WebControls.PlaceHolder pFooter;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder plhScript;
    }
}
