/*
 * Fills the home page's four repeaters on every load: featured courses, one hot news item, and
 * news grouped by category. Each Bind method opens its own UILayer and pulls whole tables into
 * memory with AsEnumerable. It then filters, sorts and shapes anonymous rows with fallback images
 * and URLs from Helper.VirtualUrl, binds them, and disposes the layer. The queries are deferred
 * and only run during DataBind, so binding has to happen before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VQModel;
using VQData;
using BRARALOR.common;

namespace BRARALOR.eng.templates.home
{
    public partial class main : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindCourse();
            BindHot();
            BindCateNews();
        }
        private void BindHot()
        {
            var layer = new UILayer<EnglishModelDataContext>();
            // The second OrderByDescending becomes the main sort key. Because LINQ sorting is
            // stable, publishdate order only decides ties on news_id.
            var news = from n in layer.List<core_new>().AsEnumerable().OrderByDescending(n=>n.publishdate).OrderByDescending(n => n.news_id)
                       where n.active.Equals(true) && n.ishot.Equals(true) && n.isspecial.Equals(true) && n.ishome.Equals(true)
                       select new
                       {
                           Id = n.news_id,
                           Title = n.title,
                           Description = n.description,
                           Images = !string.IsNullOrEmpty(n.images) ? n.images : "/eng/img/no_image.png",
                           Category = n.category_id.HasValue ? Helper.VirtualUrl("client-category", "categoryId", n.category_id, "cTitle", Helper.ConvertUnicodeToASCII(n.core_category.title)) : "",
                           CateTitle = n.category_id.HasValue ? n.core_category.title : "",
                           Url = Helper.VirtualUrl("client-news-detail", "Title", Helper.ConvertUnicodeToASCII(n.title), "newsId", n.news_id),
                           PublishDate = n.publishdate
                       };
            // Only the first item is shown. If no news item has all four flags set, the repeater
            // renders no rows.
            rptHot.DataSource = news.Take(1);
            rptHot.DataBind();
            layer.Dispose();
        }
        private void BindCateNews()
        {
            var layer = new UILayer<CoreModelDataContext>();
            // Takes the three active home-page categories whose trimmed options equal "news",
            // highest orderby first.
            var cateNews = from c in layer.List<core_category>().AsEnumerable().Where(c => c.options.Trim().Equals("news")).Where(c => c.active.Equals(true)).Where(c => c.ishome.Equals(true)).OrderByDescending(n => n.@orderby).Skip(0).Take(3)
                           select new {
                               CateId = c.category_id,
                               CateTitle = c.title,
                               CateUrl = "",
                               News = (from n in layer.List<core_new>().AsEnumerable().Where(n => n.category_id.Equals(c.category_id)).Where(n => n.active.Equals(true)).Where(n => n.ishome.Equals(true)).OrderByDescending(n => n.news_id).Skip(0).Take(5)
                                       select new
                                       {
                                           Id=n.news_id,
                                           Title=n.title,
                                           Images=!string.IsNullOrEmpty(n.images)?n.images:"/eng/img/no_image_80.png",
                                           CreateDate=n.createdate,
                                           Description=n.description,
                                           Url=Helper.VirtualUrl("client-news-detail","Title",Helper.ConvertUnicodeToASCII(n.title),"newsId",n.news_id)
                                       })
                           };
            // The same deferred query feeds two repeaters, so each DataBind enumerates it again
            // with fresh database reads.
            rptCate.DataSource = cateNews;
            rptCate.DataBind();

            rptCateNews.DataSource = cateNews;
            rptCateNews.DataBind();
            // Dispose comes after both binds, because both enumerations need the context.
            layer.Dispose();
        }
        private void BindCourse()
        {
            var layer=new UILayer<EnglishModelDataContext>();
            // Selects up to four active home-page courses, highest orderby first.
            var course = from c in layer.List<eng_course>().AsEnumerable().Where(c=>c.active.Equals(true) && c.ishome.Equals(true)).OrderByDescending(c=>c.@orderby).Skip(0).Take(4)
                         select new
                         {
                             Id=c.course_id,
                             Title=c.title,
                             Description=c.description,
                             Images=!string.IsNullOrEmpty(c.images)?c.images:"/eng/img/no_image_80.png",
                             Url=Helper.VirtualUrl("client-course-detail","cTitle",Helper.ConvertUnicodeToASCII(c.title),"courseId",c.course_id)
                         };
            rptCourse.DataSource = course;
            rptCourse.DataBind();
            layer.Dispose();
        }
}
}
