/*
 * Handler for the admin dashboard summary, which answers only when the list_index parameter is
 * non-empty. It builds five rows in a fixed order: categories, news, products, introductions and
 * users. Each row is a dictionary with a title holding an HTML link to the admin section, a count,
 * and active and disable values. The whole list goes to RenderWrite as one collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;

namespace BRARALOR.administrator.core.handlers
{
    public class core_IndexHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            //list
            string list_index = context.Request["list_index"];
            if (!string.IsNullOrEmpty(list_index))
            {
                var objList = new List<object>();
                var _dbb = new BusinessLayer<CoreModelDataContext>();

                //category
                var rowCategory = new Dictionary<string, object>();
                // Count() runs at once over every row of the table, so each dictionary holds a
                // plain number rather than a query.
                var cate = _dbb.List<core_category>().Count();
                rowCategory.Add("title", "<a href=\"/admin/category\">Danh muc</a>");
                rowCategory.Add("count", cate);
                // Every row sets active and disable to 0; only count comes from the database.
                rowCategory.Add("active", 0);
                rowCategory.Add("disable", 0);
                objList.Add(rowCategory);

                //news
                var rowNews = new Dictionary<string, object>();
                var news = _dbb.List<core_new>().Count();
                rowNews.Add("title", "<a href=\"/admin/news\">Tin tuc</a>");
                rowNews.Add("count", news);
                rowNews.Add("active", 0);
                rowNews.Add("disable", 0);
                objList.Add(rowNews);

                //products
                var rowProduct = new Dictionary<string, object>();
                var product = _dbb.List<core_product>().Count();
                rowProduct.Add("title", "<a href=\"/admin/product\">San pham</a>");
                rowProduct.Add("count", product);
                rowProduct.Add("active", 0);
                rowProduct.Add("disable", 0);
                objList.Add(rowProduct);

                //introduction
                var rowIntroduction = new Dictionary<string, object>();
                var intro = _dbb.List<core_introduction>().Count();
                rowIntroduction.Add("title", "<a href=\"/admin/introduction\">Gioi thieu</a>");
                rowIntroduction.Add("count", intro);
                rowIntroduction.Add("active", 0);
                rowIntroduction.Add("disable", 0);
                objList.Add(rowIntroduction);

                //thanhvien
                var rowMember = new Dictionary<string, object>();
                // This counts every user row, admins included, since no filter is applied.
                var member = _dbb.List<core_user>().Count();
                rowMember.Add("title", "<a href=\"/admin/membership/user\">Thanh vien</a>");
                rowMember.Add("count", member);
                rowMember.Add("active", 0);
                rowMember.Add("disable", 0);
                objList.Add(rowMember);

                // The counts are already computed, so the list passed to RenderWrite holds only
                // strings and numbers.
                _dbb.Dispose();
                _dbb.RenderWrite(objList);
            }
        }

        public bool IsReusable
        {
            get
            {
                // False keeps ASP.NET from reusing this instance across requests.
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // The route handler returns itself, and with no instance fields, no state carries
            // between requests.
            return this;
        }
    }
}
