namespace BRARALOR.eng
{
    public partial class detailTeacher
    {
        protected global::System.Web.UI.WebControls.Repeater rptLecture;
    }
}
