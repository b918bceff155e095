/*
 * Serves an admin endpoint that returns English test results with a level label for each score.
 * ProcessRequest reads the query and runs one render method per flag it finds: "list" for paging,
 * "search" for a username match, "select" for a level band. Each render method opens its own
 * BusinessLayer and builds a dictionary. It disposes the layer and then passes the dictionary to
 * RenderWrite. Level maps a point score to a label, and RenderSelect filters on the same score
 * thresholds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQModel;
using VQData;

namespace BRARALOR.administrator.english.handlers
{
    /// <summary>
    /// Summary description for eng_LevelHandler
    /// </summary>
    public class eng_LevelHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The flags are checked independently, so a request carrying more than one of them
            // runs more than one render.
            string list = context.Request["list"];
            if (!string.IsNullOrEmpty(list))
            {
                string currentPage = context.Request["page"];
                // A missing page becomes 0 through Convert.ToInt32, and the resulting negative
                // Skip skips nothing, so the first page is returned.
                this.RenderList(Convert.ToInt32(currentPage), 20);
            }
            string search = context.Request["search"];
            if (!string.IsNullOrEmpty(search))
            {
                string keyword = context.Request["keyword"];
                this.RenderSearch(keyword);
            }
            string select = context.Request["select"];
            if (!string.IsNullOrEmpty(select))
            {
                this.RenderSelect(select);
            }
        }

        private void RenderList(int? curentPage, int? pageSize)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // business layer
            var bll = new BusinessLayer<VQModel.EnglishModelDataContext>();
            // After AsEnumerable, the count, ordering and paging below run in memory over the
            // rows.
            var dl = bll.List<eng_result>().AsEnumerable();
            int? total = dl.Count();
            // Pages are 1-based: page 2 with size 20 skips 20 rows. A null point is banded as 0.
            var list = dl
                .OrderByDescending(c => c.date).Skip(((int)curentPage - 1) * (int)pageSize).Take((int)pageSize)
                .Select(c => new { 
                    c.id, c.test_id, c.username, c.point, level = Level(c.point ?? 0), c.date})
                    .ToList<object>();
            // total page
            var totalPage = total % pageSize == 0 ? (total / pageSize) : (total / pageSize + 1);
            // return
            data.Add("list", list);
            // The page count rounds up: 45 rows at 20 per page gives 45 / 20 = 2 with remainder 5,
            // so 3 pages; 40 rows give exactly 2.
            data.Add("totalPage", totalPage);

            // dispose the bnl
            bll.Dispose();
            // write on client
            bll.RenderWrite(data);
        }

        private void RenderSearch(string keyword)
        {
            // Both sides are lowered, so the username match ignores case: "Ann " becomes "ann" and
            // matches "JoAnna".
            keyword = keyword.Trim().ToLower();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // business layer
            var bll = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var dl = bll.List<eng_result>().Where(c => c.username.ToLower().Contains(keyword)).OrderByDescending(c => c.date);
            var list = dl.Select(c => new { c.id, c.test_id, c.username, c.point, level = Level(c.point ?? 0), c.date })
                                    .ToList<object>();
            data.Add("list", list);
            // dispose the bnl
            bll.Dispose();
            // write on client
            bll.RenderWrite(data);
        }

        private void RenderSelect(string select)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // business layer
            var bll = new BusinessLayer<VQModel.EnglishModelDataContext>();
            var dl = bll.List<eng_result>();
            // These bands repeat the thresholds in Level. A null point fails every comparison, so
            // it drops out of every named band. "All" keeps only positive points, and any other
            // value applies no filter at all.
            switch (select)
            {
                case "Beginning":
                    dl = dl.Where(c => c.point < 300);
                    break;
                case "Intermediate":
                    dl = dl.Where(c => c.point >= 300 && c.point <= 550);
                    break;
                case "Advanced":
                    dl = dl.Where(c => c.point > 550 && c.point <= 590);
                    break;
                case "Working":
                    dl = dl.Where(c => c.point > 590 && c.point <= 730);
                    break;
                case "Proficiency":
                    dl = dl.Where(c => c.point > 730 && c.point <= 875);
                    break;
                case "Professional":
                    dl = dl.Where(c => c.point > 875);
                    break;
                case "All":
                    dl = dl.Where(c => c.point > 0);
                    break;
                default:
                    break;
            }
            // The list is not paged and is ordered newest first.
            var dl1 = dl.OrderByDescending(c => c.date);
            var list = dl1.Select(c => new { c.id, c.test_id, c.username, c.point, level = Level(c.point ?? 0), c.date })
                                    .ToList<object>();
            data.Add("list", list);
            // dispose the bnl
            bll.Dispose();
            // write on client
            bll.RenderWrite(data);
        }

        /// <summary>
        /// The ranges are disjoint, so at most one test below overrides the default. For example,
        /// 560 gives Advanced and 550 gives Intermediate. Points above 990 or below 300, including
        /// negatives, keep the Beginning label.
        /// </summary>
        private string Level(int point)
        {
            string levelDetail = "Beginning Level in English";
            if (point >= 300 && point <= 550)
            {
                levelDetail = "Intermediate Level in English";
            }
            if (point > 550 && point <= 590)
            {
                levelDetail = "Advanced Level In English";
            }
            if (point > 590 && point <= 730)
            {
                levelDetail = "Working proficiency in English";
            }
            if (point > 730 && point <= 875)
            {
                levelDetail = "Proficiency in English";
            }
            if (point > 875 && point <= 990)
            {
                levelDetail = "Professional proficiency in English.";
            }
            return levelDetail;
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to reuse this instance for another request.
                return false;
            }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // The route handler hands back the same instance to process the request.
            return this;
        }
    }
}
