namespace BRARALOR.eng
{
    public partial class lecturedetail
    {
        protected global::System.Web.UI.WebControls.Literal ltrTitle;

        protected global::System.Web.UI.WebControls.Literal ltrCourse;

        protected global::System.Web.UI.WebControls.Literal ltrTable;

        protected global::System.Web.UI.WebControls.Literal ltrLevel;

        protected global::System.Web.UI.WebControls.Repeater rptLecture;

        protected global::System.Web.UI.WebControls.Repeater rptLectureRelate;
    }
}
