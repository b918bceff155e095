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
                var rs = new Dictionary<string, object>();
                var cate = _dbb.List<core_category>().Count();
                rs.Add("title", "<a href=\"/admin/category\">Danh muc</a>");
                rs.Add("count", cate);
                rs.Add("active", 0);
                rs.Add("disable", 0);
                objList.Add(rs);

                //news
                var ri = new Dictionary<string, object>();
                var news = _dbb.List<core_new>().Count();
                ri.Add("title", "<a href=\"/admin/news\">Tin tuc</a>");
                ri.Add("count", news);
                ri.Add("active", 0);
                ri.Add("disable", 0);
                objList.Add(ri);

                //products
                var rp = new Dictionary<string, object>();
                var product = _dbb.List<core_product>().Count();
                rp.Add("title", "<a href=\"/admin/product\">San pham</a>");
                rp.Add("count", product);
                rp.Add("active", 0);
                rp.Add("disable", 0);
                objList.Add(rp);

                //introduction
                var rt = new Dictionary<string, object>();
                var intro = _dbb.List<core_introduction>().Count();
                rt.Add("title", "<a href=\"/admin/introduction\">Gioi thieu</a>");
                rt.Add("count", intro);
                rt.Add("active", 0);
                rt.Add("disable", 0);
                objList.Add(rt);

                //thanhvien
                var rr = new Dictionary<string, object>();
                var member = _dbb.List<core_user>().Count();
                rr.Add("title", "<a href=\"/admin/membership/user\">Thanh vien</a>");
                rr.Add("count", member);
                rr.Add("active", 0);
                rr.Add("disable", 0);
                objList.Add(rr);

                _dbb.Dispose();
                _dbb.RenderWrite(objList);
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
