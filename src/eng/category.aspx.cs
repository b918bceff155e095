/*
 * Shows one category page. It reads a category id from the route, and for an active category it
 * sets the title literal and page metadata. It then binds that category's active news, newest
 * publish date first, and all active advertisements to two repeaters. An id that is missing,
 * unparsable or not positive renders nothing.
 */
using System;
using System.Linq;
using VQData;
using VQModel;
using BRARALOR.common;
namespace BRARALOR.eng
{
    public partial class category : System.Web.UI.Page
    {
        #region declare variable
        int cId;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            cId = 0;
            if (RouteData.Values["categoryId"] != null)
            {
                // TryParse sets cId to 0 on failure, which the check below treats like a missing
                // id.
                int.TryParse(RouteData.Values["categoryId"].ToString(), out cId);
            }
            if (cId > 0)
            {
                ViewCategory(cId);
            }
        }


        // Xem hot danh mục
        private void ViewCategory(int Id)
        {
            var ui = new VQData.UILayer<VQModel.CoreModelDataContext>();
            core_category category = ui.Get<core_category>(c => c.active.Equals(true) && c.category_id.Equals(Id));
            if (category != null)
            {
                var text = Helper.ConvertUnicodeToASCII(category.title);
                var url = Helper.VirtualUrl("client-category", "cTitle", text, "categoryId", category.category_id);
                ltrTitle.Text = category.title;
                this.Page.Title = category.title;
                this.Page.MetaDescription = category.metadescription;
                this.Page.MetaKeywords = category.metakeyword;
                // AsEnumerable makes the filter, sort and projection run in memory on the returned
                // rows, where Helper builds each news link from the title slug and the news id.
                var item = ui.List<core_new>().AsEnumerable().Where(n => n.active.Equals(true) && n.category_id.Equals(Id)).OrderByDescending(n => n.publishdate).Select(n => new { 
                    NewsId = n.news_id,
                    Title = n.title,
                    Images = !string.IsNullOrEmpty(n.images) ? n.images : "/eng/img/no_image.png",
                    CreateDate = n.createdate,
                    Link = Helper.VirtualUrl("client-news-detail","Title",Helper.ConvertUnicodeToASCII(n.title),"newsId",n.news_id),
                    Des = n.description
                }); 
                rptListNews.DataSource = item;
                rptListNews.DataBind();
                // Advertisements do not depend on the category; they are ordered by orderby
                // descending, and an empty width or height falls back to 100%.
                var adv = ui.List<core_advertisement>().AsEnumerable().Where(a => a.active.Equals(true)).OrderByDescending(a => a.orderby).Select(a => new {
                    Url = a.url,
                    Images = a.images,
                    W = !string.IsNullOrEmpty(a.width) ? a.width : "100%",
                    H = !string.IsNullOrEmpty(a.height) ? a.height : "100%"
                });
                rptAdvertisement.DataSource = adv;
                rptAdvertisement.DataBind();
            }
        }

    }
}
