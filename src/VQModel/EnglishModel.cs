/*
 * Maps the English-course tables to LINQ to SQL entities for the same generic layers as the core
 * model. Each class has one key. Most keys are database-generated ints, but the lookup tables
 * eng_code, eng_format and eng_level use caller-supplied strings. Nullable int foreign keys with
 * EntityRef links tie exercises to lectures, lectures and tables to courses or tables, practices
 * to courses, and parts to tests. eng_table also exposes its lectures as an EntitySet and has a
 * parent column for a tree. Properties without a Column attribute travel in JSON only and are
 * never saved.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace VQModel
{
    [Table(Name = "eng_classroom")]
    public partial class eng_classroom
    {
        /// <summary>
        /// classroom_id is the generated key. eng_register.classroom_id holds such values without
        /// an association, so the two tables are linked by value alone.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int classroom_id { get; set; }
        [Column] public string code { get; set; }
        [Column] public string title { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public string enddate { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishot { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_code")]
    public partial class eng_code
    {
        /// <summary>
        /// This lookup key is supplied by the caller, not generated. Find passes it through
        /// ChangeType, which leaves a string as it is, so lookup is by exact text. An empty code
        /// counts as unset in InsertOrUpdate, so it is inserted without any lookup.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string code { get; set; }
        [Column] public string title { get; set; }
    }

    [Table(Name = "eng_course")]
    public partial class eng_course
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int course_id { get; set; }
        [Column] public string code { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public int? orderby { get; set; }
        /// <summary>
        /// ismenu, ishome and active are non-nullable, so LockUnLock always flips them between true
        /// and false.
        /// </summary>
        [Column] public bool ismenu { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_excercise")]
    public partial class eng_excercise
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int excercise_id { get; set; }
        /// <summary>
        /// lecture_id is nullable, so an exercise may have no lecture. It is the ThisKey of the
        /// eng_lecture association below.
        /// </summary>
        [Column] public int? lecture_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string question { get; set; }
        [Column] public string answer { get; set; }
        [Column] public string explain { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// This is the backing store for the exercise's lecture. Columns&lt;T&gt; skips it, so
        /// saving an exercise changes only lecture_id, never the lecture row.
        /// </summary>
        private EntityRef<eng_lecture> _eng_lecture;
        [Association(Storage = "_eng_lecture", ThisKey = "lecture_id", OtherKey = "lecture_id", IsForeignKey = true)]
        public eng_lecture eng_lecture { get { return _eng_lecture.Entity; } set { _eng_lecture.Entity = value; } }
    }

    [Table(Name = "eng_favorite")]
    public partial class eng_favorite
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int favorite_id { get; set; }
        /// <summary>
        /// Favorites point to a user by username text instead of an id. lecture_id and test_id are
        /// both nullable and have no association, so either one may be the favorited item.
        /// </summary>
        [Column] public string username { get; set; }
        [Column] public int? lecture_id { get; set; }
        [Column] public int? test_id { get; set; }
        [Column] public string date { get; set; }
    }

    [Table(Name = "eng_format")]
    public partial class eng_format
    {
        /// <summary>
        /// This is a string key like eng_code.code. A format value that matches no row is inserted
        /// instead of updated.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string format { get; set; }
        [Column] public string title { get; set; }
    }

    [Table(Name = "eng_level")]
    public partial class eng_level
    {
        /// <summary>
        /// This is a string key as well, so the same rules as eng_code apply: an exact-text match
        /// updates the row, and an empty key inserts.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string level { get; set; }
        [Column] public string title { get; set; }
    }

    [Table(Name = "eng_lecture")]
    public partial class eng_lecture
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int lecture_id { get; set; }
        /// <summary>
        /// table_id is the ThisKey of the eng_table link below. It is also the column that
        /// eng_table.eng_lectures matches on its side, so it places a lecture both under its table
        /// and in that table's lecture set.
        /// </summary>
        [Column] public int? table_id { get; set; }
        /// <summary>
        /// question_id is a text column, while question_array_id below is unmapped. Only the text
        /// form is stored, and InsertOrUpdate never copies the array.
        /// </summary>
        [Column] public string question_id { get; set; }
        [Column] public string format { get; set; }
        [Column] public string code { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string english { get; set; }
        [Column] public string vietnam { get; set; }
        [Column] public string note { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public string createdate { get; set; }
        [Column] public int? orderby { get; set; }
        /// <summary>
        /// Unlike the nullable hit columns elsewhere, hit here is a non-nullable int, so a stored
        /// lecture always has a number, 0 when none was given.
        /// </summary>
        [Column] public int hit { get; set; }
        [Column] public bool ishot { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// This is the backing store for the lecture's table. The association is skipped by the
        /// column copy, just like the others.
        /// </summary>
        private EntityRef<eng_table> _eng_table;
        [Association(Storage = "_eng_table", ThisKey = "table_id", OtherKey = "table_id", IsForeignKey = true)]
        public eng_table eng_table { get { return _eng_table.Entity; } set { _eng_table.Entity = value; } }
        public int[] question_array_id { get; set; }
    }

    [Table(Name = "eng_part")]
    public partial class eng_part
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int part_id { get; set; }
        /// <summary>
        /// test_id is nullable and is the ThisKey of the eng_test link below.
        /// </summary>
        [Column] public int? test_id { get; set; }
        [Column] public string format { get; set; }
        /// <summary>
        /// This text column is stored, while question_array_id stays unmapped. This matches
        /// eng_lecture.
        /// </summary>
        [Column] public string question_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
        private EntityRef<eng_test> _eng_test;
        [Association(Storage = "_eng_test", ThisKey = "test_id", OtherKey = "test_id", IsForeignKey = true)]
        public eng_test eng_test { get { return _eng_test.Entity; } set { _eng_test.Entity = value; } }
        /// <summary>
        /// This array has no Column attribute, so JavaScriptSerializer may fill it but no save
        /// writes it.
        /// </summary>
        public int[] question_array_id { get; set; }
    }

    [Table(Name = "eng_practice")]
    public partial class eng_practice
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int practice_id { get; set; }
        /// <summary>
        /// course_id is nullable and drives the eng_course link below. A practice with no course
        /// has null here.
        /// </summary>
        [Column] public int? course_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        /// <summary>
        /// This is the backing store for the course reference. LINQ to SQL loads it, and
        /// Columns&lt;T&gt; excludes it from InsertOrUpdate's copy.
        /// </summary>
        private EntityRef<eng_course> _eng_course;
        [Association(Storage = "_eng_course", ThisKey = "course_id", OtherKey = "course_id", IsForeignKey = true)]
        public eng_course eng_course { get { return _eng_course.Entity; } set { _eng_course.Entity = value; } }
    }

    [Table(Name = "eng_profile")]
    public partial class eng_profile
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int profile_id { get; set; }
        /// <summary>
        /// Here user_id is int?, while core_profile.user_id is a plain int. An empty string from a
        /// request therefore becomes null here through ChangeType.
        /// </summary>
        [Column] public int? user_id { get; set; }
        [Column] public string fullname { get; set; }
        [Column] public string phone { get; set; }
        [Column] public string address { get; set; }
        /// <summary>
        /// favorites is a single text column. Its content is not split or parsed by this mapping.
        /// </summary>
        [Column] public string favorites { get; set; }
        [Column] public string avatar { get; set; }
        [Column] public string website { get; set; }
    }

    [Table(Name = "eng_question")]
    public partial class eng_question
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int question_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string files { get; set; }
        [Column] public string images { get; set; }
        [Column] public string format { get; set; }
        [Column] public string description { get; set; }
        [Column] public string question { get; set; }
        [Column] public string answer { get; set; }
        /// <summary>
        /// The numbered question and answer pairs are separate columns, so InsertOrUpdate
        /// overwrites all of them, including with null when the posted entity leaves them empty.
        /// </summary>
        [Column] public string question2 { get; set; }
        [Column] public string answer2 { get; set; }
        [Column] public string question3 { get; set; }
        [Column] public string answer3 { get; set; }
        [Column] public string question4 { get; set; }
        [Column] public string answer4 { get; set; }
        [Column] public string question5 { get; set; }
        [Column] public string answer5 { get; set; }
        [Column] public string explain { get; set; }
        [Column] public string options { get; set; }
        [Column] public string date { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
        [Column] public string media { get; set; }
        /// <summary>
        /// error is bool?, so its first LockUnLock sets true, the same as for other nullable flags.
        /// </summary>
        [Column] public bool? error { get; set; }
    }

    [Table(Name = "eng_register")]
    public partial class eng_register
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int register_id { get; set; }
        /// <summary>
        /// classroom_id is held by value only. No association loads the classroom.
        /// </summary>
        [Column] public int? classroom_id { get; set; }
        [Column] public string fullname { get; set; }
        [Column] public string phone { get; set; }
        [Column] public string email { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string date { get; set; }
        [Column] public string status { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_result")]
    public partial class eng_result
    {
        /// <summary>
        /// The key here is named id instead of following a table_id pattern. KeyMember finds it
        /// through the mapping's identity members, so Find, InsertOrUpdate and the link keys in
        /// TreeReverse still work.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int id { get; set; }
        [Column] public int? test_id { get; set; }
        [Column] public string username { get; set; }
        /// <summary>
        /// point is nullable, so a result may be stored before any score exists.
        /// </summary>
        [Column] public int? point { get; set; }
        [Column] public string date { get; set; }
    }

    [Table(Name = "eng_schedule")]
    public partial class eng_schedule
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int schedule_id { get; set; }
        [Column] public string title { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string createdate { get; set; }
        /// <summary>
        /// endate is a text column, like the other dates in this model.
        /// </summary>
        [Column] public string endate { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_table")]
    public partial class eng_table
    {
        /// <summary>
        /// The EntitySet must exist before eng_lectures is used, because the getter returns the
        /// field as it is and the setter calls Assign on it. Without this line, both the getter and
        /// the setter would reach a null field.
        /// </summary>
        public eng_table() { _eng_lectures = new EntitySet<eng_lecture>(); }
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int table_id { get; set; }
        [Column] public int? course_id { get; set; }
        /// <summary>
        /// parent holds another eng_table key. When given this column's name, the tree helpers
        /// follow it: InsertOrUpdateRecursive turns a parent of 0, the row itself, or a row below
        /// it into null, and DeleteRecursive removes every row under the deleted one.
        /// </summary>
        [Column] public int? parent { get; set; }
        [Column] public string level { get; set; }
        [Column] public string code { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public int? hit { get; set; }
        [Column] public bool isspecial { get; set; }
        [Column] public bool ishome { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// This is the backing store for the table's course, reached through course_id.
        /// </summary>
        private EntityRef<eng_course> _eng_course;
        [Association(Storage = "_eng_course", ThisKey = "course_id", OtherKey = "course_id", IsForeignKey = true)]
        public eng_course eng_course { get { return _eng_course.Entity; } set { _eng_course.Entity = value; } }
        /// <summary>
        /// This holds the lectures whose table_id equals this table's key. Columns&lt;T&gt;
        /// excludes this association, so saving a table never adds, removes or rewrites its
        /// lectures.
        /// </summary>
        private EntitySet<eng_lecture> _eng_lectures;
        [Association(Storage = "_eng_lectures", ThisKey = "table_id", OtherKey = "table_id")]
        public EntitySet<eng_lecture> eng_lectures { get { return _eng_lectures; } set { _eng_lectures.Assign(value); } }
    }

    [Table(Name = "eng_tabletime")]
    public partial class eng_tabletime
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int tabletime_id { get; set; }
        [Column] public string title { get; set; }
        /// <summary>
        /// year, month and week are text columns, and each weekday below is its own text column
        /// holding that day's entry.
        /// </summary>
        [Column] public string year { get; set; }
        [Column] public string month { get; set; }
        [Column] public string week { get; set; }
        [Column] public string monday { get; set; }
        [Column] public string tuesday { get; set; }
        [Column] public string wednesday { get; set; }
        [Column] public string thursday { get; set; }
        [Column] public string triday { get; set; }
        [Column] public string saturday { get; set; }
        [Column] public string sunday { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_teacher")]
    public partial class eng_teacher
    {
        /// <summary>
        /// The key is named id, as in eng_result. KeyMember resolves it from the mapping, not from
        /// the name.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int id { get; set; }
        [Column] public string fullname { get; set; }
        [Column] public string technique { get; set; }
        [Column] public string avatar { get; set; }
        [Column] public string birthday { get; set; }
        [Column] public string description { get; set; }
        [Column] public string contents { get; set; }
        [Column] public string date { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool active { get; set; }
    }

    [Table(Name = "eng_test")]
    public partial class eng_test
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int test_id { get; set; }
        [Column] public int? course_id { get; set; }
        [Column] public string code { get; set; }
        [Column] public string title { get; set; }
        [Column] public string description { get; set; }
        [Column] public string images { get; set; }
        [Column] public string files { get; set; }
        /// <summary>
        /// time is a nullable int, so a test may be stored without a set time.
        /// </summary>
        [Column] public int? time { get; set; }
        /// <summary>
        /// isrequest is bool?, so LockUnLock on it turns null into true and only flips a stored
        /// true back to false.
        /// </summary>
        [Column] public bool? isrequest { get; set; }
        [Column] public int? orderby { get; set; }
        [Column] public bool active { get; set; }
        /// <summary>
        /// username and date are text columns with no association to core_user.
        /// </summary>
        [Column] public string username { get; set; }
        [Column] public string date { get; set; }
        [Column] public string options { get; set; }
    }
    /// <summary>Only read through the comment handler's Deserialize; no column is used.</summary>
    public partial class eng_comment
    {
    }
}
