/*
 * Reads and saves the site settings for the configs page through ConfigData. add_configs saves a
 * posted JSON object of key/value pairs and answers Success. view_configs writes the current
 * settings. Both run if both are posted.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using System.Web.Script.Serialization;
using BRARALOR.administrator.core.sources;

namespace BRARALOR.administrator.core.handlers
{
    /// <summary>
    /// Site settings (core_config) for the configs page.
    /// </summary>
    public class core_ConfigHandler : IHttpHandler, IRouteHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // One ConfigData serves both steps of the request.
            var configData = new ConfigData();

            //Save settings: a JSON object of key/value pairs
            var add_configs = context.Request["add_configs"];
            if (!string.IsNullOrEmpty(add_configs))
            {
                configData.UpdateConfigs(new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(add_configs));
                context.Response.Write("Success");
            }

            //List settings
            var view_configs = context.Request["view_configs"];
            if (!string.IsNullOrEmpty(view_configs))
            {
                BRARALOR.common.Core.RenderWrite(configData.ViewConfigs());
            }
        }

        public bool IsReusable
        {
            get { return false; }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }
    }
}
