using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARALOR.eng
{
    public partial class detailTeacher : System.Web.UI.Page
    {


        /// <summary>
        /// Holds the parsed route id, or 0 when the route gives none.
        /// </summary>
        public int teacher_id;
        /// <summary>
        /// Shows one active teacher chosen by the teacherId route value. The id is parsed, the
        /// matching record is fetched, bound to a repeater, and used for the page title and meta
        /// tags.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Resetting to 0 means a missing teacherId skips the lookup, and TryParse writes 0
            // when the text is not numeric.
            teacher_id = 0;
            if (RouteData.Values["teacherId"] != null)
            {
                int.TryParse(RouteData.Values["teacherId"].ToString(), out teacher_id);
            }
            // Zero and negative ids leave the repeater unbound.
            if (teacher_id > 0)
            {
                ViewTeacher(teacher_id);
            }
        }
        private void ViewTeacher(int Id)
        {
            VQData.UILayer<VQModel.EnglishModelDataContext> db = new VQData.UILayer<VQModel.EnglishModelDataContext>();
            VQModel.eng_teacher _item = db.Get<VQModel.eng_teacher>(s => s.id.Equals(Id) && s.active.Equals(true));
            if (_item != null)
            {
                // A Repeater needs an enumerable source, so the single record is wrapped in a
                // one-item list.
                rptLecture.DataSource = new List<VQModel.eng_teacher>() { _item };
                rptLecture.DataBind();
                this.Page.Title = _item.fullname;
                this.Page.MetaDescription = _item.description;
                this.Page.MetaKeywords = _item.fullname;
            }
            db.Dispose();
        }
    }
}
