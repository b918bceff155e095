using System.Configuration;
using System.Data.Common;
using System.Data.Linq;

namespace VQModel
{
    /// <summary>
    /// Opens the site's database from the "BRARALOR" connection string of web.config, through the
    /// ADO.NET provider that its providerName names. Both contexts map every entity by attributes,
    /// so each can read the tables of the other.
    /// </summary>
    internal static class ModelConnection
    {
        internal static DbConnection Create()
        {
            var setting = ConfigurationManager.ConnectionStrings["BRARALOR"];
            var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            return connection;
        }
    }

    public partial class CoreModelDataContext : DataContext
    {
        public CoreModelDataContext() : base(ModelConnection.Create()) { }

        public Table<core_config> core_configs { get { return GetTable<core_config>(); } }
        public Table<core_user> core_users { get { return GetTable<core_user>(); } }
    }

    public partial class EnglishModelDataContext : DataContext
    {
        public EnglishModelDataContext() : base(ModelConnection.Create()) { }

        public Table<eng_question> eng_questions { get { return GetTable<eng_question>(); } }
        public Table<eng_profile> eng_profiles { get { return GetTable<eng_profile>(); } }
    }
}
