namespace BRARALOR.administrator.english.excercises
{
    public partial class excercise_all
    {
        protected global::System.Web.UI.WebControls.ListView lvExcercise;
    }
}
