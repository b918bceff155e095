/*
 * Reads modules.xml from the administrator folder and uses its module elements three ways: as the
 * navigation menu HTML for the permitted modules, as a list of name/title pairs, and as page
 * routes. Each call reloads the file. The path is resolved through HttpContext.Current when the
 * class is first used, which needs a live request at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Web.Routing;

namespace BRARALOR.administrator.common
{
    public static class ReadXML
    { 
        static string path_xml = HttpContext.Current.Server.MapPath("~/administrator/modules.xml");
        /// <summary>
        /// Build menu administrator by xml
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static string MenuAdmin(string[] module)
        {
            // Only top-level modules with menu="true" whose name is in the module array appear. A
            // module with nested module elements becomes a dropdown holding those of its children
            // that pass the same two tests, even when none pass; any other module becomes a single
            // link. An empty array gives just the empty list element.
            string html = "<ul class=\"nav navbar-nav\" id=\"menu_backend\">";
            if (module.Count() > 0)
            {
                XDocument _xml = XDocument.Load(path_xml);
                var _list_module = from p in _xml.Element("modules").Elements("module")
                                   where p.Attribute("menu").Value.Equals("true")
                                   select p;

                var _child_list = (from p in _list_module
                                   where module.Contains(p.Attribute("name").Value)
                                   select p);

                foreach (var item in _child_list)
                {
                    if (item.Elements("module").Count() > 0)
                    {
                        var _menu_child_list = (from p in item.Elements("module")
                                                where p.Attribute("menu").Value.Equals("true")
                                                select p);
                        var _child_child_list = (from s in _menu_child_list
                                                 where module.Contains(s.Attribute("name").Value)
                                                 select s);
                        html += "<li class=\"dropdown\"><a data-toggle=\"dropdown\" class=\"dropdown-toggle\" href=" + item.Attribute("url").Value + ">" + item.Attribute("title").Value + "<b class=\"caret\"></b></a>";
                        html += " <ul class=\"dropdown-menu\">";
                        foreach (var child_item in _child_child_list)
                        {
                            html += "<li><a href=" + child_item.Attribute("url").Value + ">" + child_item.Attribute("title").Value + "</a></li>";
                        }
                        html += "</ul>";
                        html += "</li>";
                    }
                    else
                    {
                        html += "<li><a href=" + item.Attribute("url").Value + ">" + item.Attribute("title").Value + "</a></li>";
                    }
                }
            }
            html += "</ul>";         
            return html;
        }

        /// <summary>
        /// Create list admin module
        /// </summary>
        /// <returns></returns>
        public static IList<Object> Modules()
        {
            XDocument _xml = XDocument.Load(path_xml);
            // Descendants searches every level, so nested modules with mod="true" are listed too;
            // each becomes an anonymous object with key = name and value = title.
            var _list = (from m in _xml.Descendants("module")
                         where m.Attribute("mod").Value.Equals("true")
                         select new
                         {
                             key = m.Attribute("name").Value,
                             value = m.Attribute("title").Value
                         });
            return _list.ToList<Object>();
        }

        /// <summary>
        /// Set routing for pages
        /// </summary>
        /// <param name="routes"></param>
        public static void Routing(RouteCollection routes)
        {
            XDocument _xml = XDocument.Load(path_xml);
            // Every element under the root, at any depth, becomes a route and must carry name, url
            // and src attributes. A missing attribute makes .Value throw, and RouteCollection
            // rejects a repeated name.
            var _list = (from p in _xml.Element("modules").Descendants()
                         select p);
            foreach (var item in _list)
            {
                string _name = item.Attribute("name").Value.Trim();
                string _url = item.Attribute("url").Value.Trim();
                string _src = item.Attribute("src").Value.Trim();
                // Route URLs may not start with '/', so "/admin/news" is registered as
                // "admin/news".
                if (_url.IndexOf("/") == 0) { 
                    _url = _url.Remove(0,1);
                }
                routes.MapPageRoute(_name, _url, _src);
            }
        }
    }
}
