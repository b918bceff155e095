namespace BRARALOR.eng
{
    public partial class introduction
    {
        protected global::System.Web.UI.WebControls.Repeater rptIntroduction;
    }
}
