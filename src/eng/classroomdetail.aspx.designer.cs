namespace BRARALOR.eng
{
    public partial class classroomdetail
    {
        protected global::System.Web.UI.WebControls.Repeater rptClassroom;

        protected global::System.Web.UI.WebControls.Literal ltrOption;
    }
}
