/*
 * Lists every active teacher in rptTeach on each load and shows a placeholder thumbnail when a
 * teacher has no avatar. The query is deferred and reads the whole teacher table into memory, so
 * DataBind is what runs it. Binding therefore has to happen before the layer is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VQData;
using VQModel;

namespace BRARALOR.eng
{
    public partial class top : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var action = new UILayer<EnglishModelDataContext>();

            var teacher = from t in action.List<eng_teacher>().AsEnumerable().Where(t => t.active.Equals(true))
                          select new
                          {
                              Id = t.id,
                              Name = t.fullname,
                              Technique = t.technique,
                              Image = !string.IsNullOrEmpty(t.avatar) ? t.avatar : "/eng/img/no_image_80.png",
                              Url = "",
                              Description = t.description
                          };

            rptTeach.DataSource = teacher;
            rptTeach.DataBind();
            action.Dispose();


        }
    }
}
