namespace BRARALOR.eng
{
    public partial class coursedetail
    {
        protected global::System.Web.UI.WebControls.PlaceHolder plhBreadcrumb;

        protected global::System.Web.UI.WebControls.PlaceHolder plhTable;

        protected global::System.Web.UI.WebControls.PlaceHolder plhPractise;

        protected global::System.Web.UI.WebControls.PlaceHolder plhTest;
    }
}
