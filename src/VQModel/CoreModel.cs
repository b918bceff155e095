/*
 * Maps the site's core tables to LINQ to SQL entities through attributes. Each class names its
 * table, marks one key column and lists the columns that the generic read and write layers reach
 * through GetTable, the mapping's identity members and its persistent data members. Saves go
 * through InsertOrUpdate. It treats a key of 0 or an empty string as new, and otherwise copies
 * every mapped column onto the stored row, so properties without a Column attribute are never
 * written. Foreign keys are nullable ints paired with EntityRef associations, and the column copy
 * skips those associations.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace VQModel
{
    [Table(Name = "core_user")]
    public partial class core_user
    {
        /// <summary>
        /// This is the single identity member that KeyMember's Single() requires. A deserialized
        /// user whose user_id is 0 goes to InsertOnSubmit. After SubmitChanges, LINQ to SQL reads
        /// the generated value back into user_id, so InsertOrUpdate returns the row with its new
        /// key. A nonzero user_id that matches no row also goes to InsertOnSubmit.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int user_id { get; set; }
        /// <summary>
        /// This column is nullable, so a user may have no role. It is the ThisKey of the core_role
        /// association below. ChangeType turns an empty string from a request into null for it
        /// instead of trying to convert it to an int.
        /// </summary>
        [Column] public int? role_id { get; set; }
        [Column] public string username { get; set; }
        [Column] public string password { get; set; }
        [Column] public string email { get; set; }
        [Column] public string options { get; set; }
        /// <summary>
        /// Non-nullable bool flags such as isadmin and active suit LockUnLock. It reads the stored
        /// value and writes its negation, so true becomes false and false becomes true.
        /// </summary>
        [Column] public bool isadmin { get; set; }
        /// <summary>
        /// Dates are kept as text columns, so a Dynamic LINQ orderBy on them in List compares
        /// strings, not dates.
        /// </summary>
        [Column] public string startdate { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// This is the backing store that the association's Storage names. LINQ to SQL fills it,
        /// and the property below only reads and writes its Entity.
        /// </summary>
        private EntityRef<core_role> _core_role;
        /// <summary>
        /// This links role_id to core_role.role_id. Columns&lt;T&gt; drops association members, so
        /// InsertOrUpdate copies role_id but never the linked core_role object.
        /// </summary>
        [Association(Storage = "_core_role", ThisKey = "role_id", OtherKey = "role_id", IsForeignKey = true)]
        public core_role core_role { get { return _core_role.Entity; } set { _core_role.Entity = value; } }
    }

    [Table(Name = "core_role")]
    public partial class core_role
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int role_id { get; set; }
        [Column] public string name { get; set; }
        [Column] public string module { get; set; }
        /// <summary>
        /// module_array has no Column attribute, so it is not a persistent data member.
        /// JavaScriptSerializer can fill it from posted JSON, but InsertOrUpdate never writes it,
        /// and only the module column reaches the table.
        /// </summary>
        public string[] module_array { get; set; }
    }

    [Table(Name = "core_profile")]
    public partial class core_profile
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int profile_id { get; set; }
        /// <summary>
        /// user_id is a plain int column with no association, so the profile's link to a user is
        /// kept only by value.
        /// </summary>
        [Column] public int user_id { get; set; }
    }

    [Table(Name = "core_config")]
    public partial class core_config
    {
        /// <summary>
        /// This key is neither generated nor numeric, so callers must supply config_key.
        /// InsertOrUpdate treats an empty key as unset and inserts without looking for a stored
        /// row. Any other text is looked up and, when found, overwritten column by column.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string config_key { get; set; }
        [Column] public string config_value { get; set; }
    }

    [Table(Name = "core_category")]
    public partial class core_category
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int category_id { get; set; }
        /// <summary>
        /// parent holds another core_category key, forming a tree. When given this column's name,
        /// InsertOrUpdateRecursive stores null for a parent of 0, the row's own key, or a key below
        /// it. For example, category 5 saved with parent 5 becomes a root. DeleteRecursive removes
        /// every row reached through this column.
        /// </summary>
        [Column] public int? parent { get; set; }
        [Column] public string title { get; set; }
        [Column] public string options { get; set; }
        [Column] public string metakeyword { get; set; }
        [Column] public string metadescription { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ismenu { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_new")]
    public partial class core_new
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int news_id { get; set; }
        /// <summary>
        /// category_id is the ThisKey of the association below. The category text column next to it
        /// is separate, and the association does not touch it.
        /// </summary>
        [Column] public int? category_id { get; set; }
        [Column] public string category { get; set; }
        [Column] public string tag { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string author { get; set; }
        [Column] public string metakeyword { get; set; }
        [Column] public string metadescription { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public string publishdate { get; set; }
        [Column] public string options { get; set; }
        [Column] public string relation { get; set; }
        /// <summary>
        /// hit is nullable here. Update runs a new value through ChangeType, so the string "12"
        /// from a request becomes the int 12 before it is stored, and an empty string becomes null.
        /// </summary>
        [Column] public int? hit { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishot { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// This is the backing store for the core_category link. LINQ to SQL loads it, and
        /// Columns&lt;T&gt; leaves it out of the column copy.
        /// </summary>
        private EntityRef<core_category> _core_category;
        [Association(Storage = "_core_category", ThisKey = "category_id", OtherKey = "category_id", IsForeignKey = true)]
        public core_category core_category { get { return _core_category.Entity; } set { _core_category.Entity = value; } }
        /// <summary>
        /// These arrays have no Column attribute. They carry values in and out of JSON only, and
        /// InsertOrUpdate never persists them.
        /// </summary>
        public int[] category_array { get; set; }
        public int[] tag_array { get; set; }
        public int[] relation_array { get; set; }
    }

    [Table(Name = "core_product")]
    public partial class core_product
    {
        /// <summary>
        /// core_product has the same shape as core_new, but it has no association, so category_id
        /// is kept only by value.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int product_id { get; set; }
        [Column] public int? category_id { get; set; }
        [Column] public string category { get; set; }
        [Column] public string tag { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string images { get; set; }
        /// <summary>
        /// prices and discounts are decimal?. Update passes request text through Convert.ChangeType
        /// under the current culture, so "12.5" becomes 12.5m where the dot is the decimal
        /// separator, and an empty string becomes null.
        /// </summary>
        [Column] public decimal? prices { get; set; }
        [Column] public decimal? discounts { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public string publishdate { get; set; }
        [Column] public string options { get; set; }
        [Column] public string relation { get; set; }
        [Column] public string metadescription { get; set; }
        [Column] public string metakeyword { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool ishot { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// These arrays are unmapped, like the ones in core_new, and are never stored.
        /// </summary>
        public int[] category_array { get; set; }
        public int[] tag_array { get; set; }
        public int[] relation_array { get; set; }
    }

    [Table(Name = "core_introduction")]
    public partial class core_introduction
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int introduction_id { get; set; }
        [Column] public int? category_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string date { get; set; }
        [Column] public string metakeyword { get; set; }
        [Column] public string metadescription { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_contact")]
    public partial class core_contact
    {
        /// <summary>
        /// contact_id follows the same generated-key rule: a value of 0 means insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int contact_id { get; set; }
        [Column] public string email { get; set; }
        [Column] public string fullname { get; set; }
        [Column] public string phone { get; set; }
        [Column] public string address { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string datecontact { get; set; }
        /// <summary>
        /// reply is bool?, so LockUnLock turns a null reply into true. Only a stored true becomes
        /// false.
        /// </summary>
        [Column] public bool? reply { get; set; }
        [Column] public string comment { get; set; }
        [Column] public string datereply { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_faq")]
    public partial class core_faq
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int faq_id { get; set; }
        [Column] public string fullname { get; set; }
        [Column] public string email { get; set; }
        [Column] public string phone { get; set; }
        [Column] public string address { get; set; }
        [Column] public string question { get; set; }
        [Column] public string answer { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public int? orderby { get; set; }
        /// <summary>
        /// Like core_contact.reply, this nullable flag becomes true on its first LockUnLock.
        /// </summary>
        [Column] public bool? reply { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_event")]
    public partial class core_event
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int event_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string starttime { get; set; }
        [Column] public string startcontent { get; set; }
        [Column] public string endtime { get; set; }
        [Column] public string endcontent { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_advertisement")]
    public partial class core_advertisement
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int advertisement_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string url { get; set; }
        [Column] public string images { get; set; }
        /// <summary>
        /// width and height are text columns, so any conversion to numbers happens outside this
        /// mapping.
        /// </summary>
        [Column] public string width { get; set; }
        [Column] public string height { get; set; }
        [Column] public string embed { get; set; }
        [Column] public string options { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public string enddate { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "core_tag")]
    public partial class core_tag
    {
        /// <summary>
        /// tag_id is the generated key. keyword is an ordinary text column with no uniqueness set
        /// here.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int tag_id { get; set; }
        [Column] public string keyword { get; set; }
        [Column] public string options { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool active { get; set; }
    }
}
