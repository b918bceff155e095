/*
 * Binds the tests of the route's course to a Repeater with their title, description, request flag,
 * date and a detail URL built from the test id and the ASCII form of its title. The tested field
 * is a constant false for every row.
 */
using System;
using VQData;
using VQModel;
using System.Linq;

namespace BRARALOR.eng.templates.course
{
    public partial class test : System.Web.UI.UserControl
    {
        int Id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no courseId in the route, or one that does not parse, Id stays 0 and ViewTest
            // queries course_id 0.
            if (this.Page.RouteData.Values["courseId"] != null)
            {
                int.TryParse(this.Page.RouteData.Values["courseId"].ToString(), out Id);
            }
            ViewTest(Id);
        }
        private void ViewTest(int Id)
        {
            UILayer<EnglishModelDataContext> db = new UILayer<EnglishModelDataContext>();
            var item = from t in db.List<eng_test>()
                       where t.course_id.Equals(Id)
                       select new
                       {
                           id = t.test_id,
                           title = t.title,
                           isrequest = t.isrequest,
                           description = t.description,
                           url = common.Helper.VirtualUrl("client-test-detail", "testId", t.test_id, "tTitle", common.Helper.ConvertUnicodeToASCII(t.title)),
                           date = t.date,
                           tested = false
                       };
            rptTest.DataSource = item;
            rptTest.DataBind();
            db.Dispose();
        }
    }
}
