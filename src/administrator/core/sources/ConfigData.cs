/*
 * Keeps site settings as key/value rows in core_configs. ViewConfigs first seeds every missing
 * default key with its default value, then returns all rows as key and value pairs. GetConfigToDic
 * reads the rows as a dictionary without seeding, and UpdateConfigs writes new values only for
 * keys that already have rows. Each method that touches the database opens and disposes its own
 * data context, so no connection is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VQModel;
using VQData;

namespace BRARALOR.administrator.core.sources
{
    public class ConfigData
    {
        /// <summary>
        /// Default value for each expected key, inserted only when that key has no row yet.
        /// webmail_smtport starts as "25", so Convert.ToInt32 in callers yields 25, and the flag
        /// keys start as "False".
        /// </summary>
        private Dictionary<string, string> dic_key = new Dictionary<string, string>
        {
            {"title_web", string.Empty},
            {"meta_keyword", string.Empty},
            {"meta_description", string.Empty},
            {"info_company", string.Empty},
            {"webmail_smtpserver", string.Empty},
            {"webmail_smtport", "25"},
            {"webmail_enablessl", "False"},
            {"webmail_username", string.Empty},
            {"webmail_password", string.Empty},
            {"support_online", string.Empty},
            {"close_website", "False"},
            {"close_reason", string.Empty},
            {"embed_google", string.Empty},
            {"embed_facebook", string.Empty},            
            {"powered_by", string.Empty}
        };

        public ConfigData()
        {
        }

        /// <summary>
        /// Checks each default key with a separate query, queues the missing ones, and commits them
        /// in one SubmitChanges; existing rows keep their current values.
        /// </summary>
        private void initConfigs()
        {
            using (CoreModelDataContext dbContext = new CoreModelDataContext())
            {
                core_config configValue = null;
                foreach (var node in dic_key)
                {
                    if (!CheckConfigsByKey(node.Key))
                    {
                        configValue = new core_config();
                        configValue.config_key = node.Key;
                        configValue.config_value = node.Value;
                        dbContext.core_configs.InsertOnSubmit(configValue);
                    }
                }
                dbContext.SubmitChanges();
            }
        }

        public IList<object> ViewConfigs()
        {
            initConfigs();
            IQueryable<object> data;
            IList<object> list;
            using (CoreModelDataContext dbContext = new CoreModelDataContext())
            {
                data = from c in dbContext.core_configs select new { c.config_key, c.config_value };
                // ToList runs the deferred query inside the using block, because it cannot execute
                // once the context is disposed.
                list = data.ToList();
            }
            return list;       }

        private bool CheckConfigsByKey(string key)
        {
            CoreModelDataContext dbContext = new CoreModelDataContext();
            try
            {
                // SingleOrDefault throws if a key has more than one row.
                var data = dbContext.core_configs.Where(c => c.config_key == key).SingleOrDefault();
                if (data != null)
                {
                    return true;
                }
                return false;
            }
            finally
            {
                if (dbContext != null)
                    dbContext.Dispose();
            }
        }

        public void UpdateConfigs(Dictionary<string,string> dic)
        {
            CoreModelDataContext dbContext = new CoreModelDataContext();
            try
            {
                // Keys in dic that have no row are ignored, so this cannot add settings;
                // dic.Keys.Contains becomes an IN filter over config_key.
                var data = dbContext.core_configs.Where(c => dic.Keys.Contains(c.config_key));
                if (data.Any())
                {
                    foreach (var d in data)
                    {
                        d.config_value = dic[d.config_key];
                        // SubmitChanges runs once per row, so each update is committed on its own
                        // and a failure part way through leaves earlier rows already changed.
                        dbContext.SubmitChanges();                        
                    }
                }
            }
            finally
            {
                if (dbContext != null)
                    dbContext.Dispose();
            }
        }

        public Dictionary<string, string> GetConfigToDic()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            using (CoreModelDataContext dbContext = new CoreModelDataContext())
            {                
                // ToDictionary throws ArgumentException if two rows share a config_key.
                dic = dbContext.core_configs.ToDictionary(k => k.config_key, v => v.config_value);
            }
            return dic;
        }

        
    }
}
