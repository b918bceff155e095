namespace BRARALOR.administrator.english.excercises
{
    public partial class excercise_view
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_excercise_view;

        protected global::System.Web.UI.WebControls.FormView frmExcerciseView;
    }
}
