/*
 * Shows one active news article chosen by the newsId route value, with a link to its category and
 * up to 15 other active articles from the same category. The article is projected with its
 * category title and bound to a single-item repeater. Its category id then serves as the filter
 * for the related list.
 */
using System;
using VQData;
using VQModel;
using System.Web.UI;
using System.Linq;
using BRARALOR.common;
using System.Collections.Generic;
using BRARALOR.administrator.core.sources;
using System.Web.UI.WebControls;

namespace BRARALOR.eng
{
    public partial class newsdetail : System.Web.UI.Page
    {
        public int newsId;
        protected void Page_Load(object sender, EventArgs e)
        {
            newsId = 0;
            if (RouteData.Values["newsId"] != null)
            {
                int.TryParse(RouteData.Values["newsId"].ToString(), out newsId);
            }
            if (newsId > 0)
            {
                ViewNewsDetail(newsId);
            }
        }

        private void ViewNewsDetail(int Id)
        {
            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            // A null category title becomes an empty string in the projection.
            object news = ui.Get<core_new>(n => n.news_id.Equals(Id) && n.active.Equals(true),
                                                n => new{
                                                            id          = n.news_id,
                                                            title       = n.title, 
                                                            createdate  = n.createdate,
                                                            cId        = n.category_id,
                                                            cTitle     = n.core_category.title != null ? n.core_category.title : "",
                                                            contents = n.contents
                                             });

            if (news != null)
            {
                object cId = ui.GetValue(news, "cId");
                object cTitle = ui.GetValue(news, "cTitle");
                // The category link and the page title are set only when the article has a
                // category; otherwise the page keeps its default title.
                if (cId != null)
                {
                    string UrlCategory = Helper.VirtualUrl("client-category", "categoryId", cId, "cTitle", Helper.ConvertUnicodeToASCII(cTitle.ToString()));
                    ltrCategory.Text = "<a href=" + UrlCategory + ">" + cTitle.ToString() + "</a>";

                    this.Page.Title = ui.GetValue(news, "title").ToString();
                }
            }

            rptNews.DataSource = new List<object> { news };
            rptNews.DataBind();

            // Filtering runs in memory after AsEnumerable, so every news row is loaded, and the
            // category id is read from the projected article for each row. The second
            // OrderByDescending sets the final order, so results are sorted by news_id descending.
            // Skip(0) and Take(15) then keep the first 15.
            List<object> list = ui.List<core_new>().
                                       AsEnumerable().
                                       Where(n => n.active.Equals(true) && n.news_id != Id
                                           && n.category_id != null && n.category_id.Equals(ui.GetValue(news,"cId"))).
                                       OrderByDescending(n => n.publishdate).
                                       OrderByDescending(n => n.news_id).
                                       Skip(0).
                                       Take(15).
                                       Select(n => new
                                       {
                                           id = n.news_id,
                                           title = n.title,
                                           url = Helper.VirtualUrl("client-news-detail", "Title", Helper.ConvertUnicodeToASCII(n.title), "newsId", n.news_id),
                                           images = !string.IsNullOrEmpty(n.images) ? n.images : "/eng/img/no_image_80.png",
                                           createdate = n.createdate
                                       }).
                                       ToList<object>();
            // Each related item has a ready URL built from its ASCII-converted title and falls
            // back to /eng/img/no_image_80.png when it has no image.
            rptRelate.DataSource = list;
            rptRelate.DataBind();

            // The context is disposed only after ToList has run the related query.
            ui.Dispose();
        }
    }
}
