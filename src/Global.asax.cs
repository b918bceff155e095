/*
 * Sets up the web application: one static security module is attached to each HttpApplication
 * instance in Init, and Application_Start builds the route table once. RegisterRoutes first adds
 * the rewrite routes from RegisterRouting, then the routes read by ReadXML, then fixed admin
 * handler paths. ASP.NET matches routes in the order they were added, so the earlier groups win
 * over later ones when patterns overlap. Application_Error is empty, so errors are not handled
 * here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Routing;
using System.Data.SqlClient;

using VQData;
using VQModel;

using BRARALOR.common;

using BRARALOR.administrator.common;
using BRARALOR.administrator.core.handlers;
using BRARALOR.administrator.english.handlers;
using BRARALOR.eng.code;

namespace BRARALOR
{
    public partial class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// A single static instance is shared by every HttpApplication object, so its Init runs
        /// once for each application instance ASP.NET creates, always on this same object.
        /// </summary>
        public static IHttpModule Module = new SecurityHttpmodule();
       

        public override void Init()
        {
            base.Init();
            // Runs after base.Init so the module can hook this application instance's pipeline
            // events.
            Module.Init(this);
        }

        protected void Application_Start(object sender, EventArgs e)
        {
            // Application_Start runs once per application domain, so routes are registered only
            // once, into the global RouteTable.
            RegisterRoutes(RouteTable.Routes);
        }
        public static void RegisterRoutes(RouteCollection routes)
        {
            /*ENG -> */RegisterRouting.RewriteUrl(routes);

            // Routes read by ReadXML come after the rewrite routes and before the admin handlers,
            // so they are matched in that position.
            ReadXML.Routing(routes);

            //Handlers admin
            routes.Add("Admin_Index_Handler", new Route("admin/index/handler", new core_IndexHandler()));
            // Each route gets one handler object as its route handler, created here and reused for
            // every request to that path.
            routes.Add("Admin_Login_Handler", new Route("admin/login/handler", new core_LoginHandler()));
            routes.Add("Admin_Configs_Handler", new Route("admin/configs/handler", new core_ConfigHandler()));
            routes.Add("Admin_Advertisements_Handler", new Route("admin/advertisement/handler", new core_AdvertisementsHandler()));
            routes.Add("Admin_Event_Handler", new Route("admin/event/handler", new core_EventHandler()));
            routes.Add("Admin_Contact_Handler", new Route("admin/contact/handler", new core_ContactHandler()));
            routes.Add("Admin_FAQ_Handler", new Route("admin/faq/handler", new core_FaqHandler()));
            routes.Add("Admin_Membership_Handler", new Route("admin/membership/handler", new core_MembershipHandler()));
            routes.Add("Admin_Files_Handler", new Route("admin/files/handler", new UploadsHandler()));
            routes.Add("Admin_News_Handler", new Route("admin/news/handler", new core_NewsHandler()));
            routes.Add("Admin_Product_Handler", new Route("admin/product/handler", new core_ProductHandler()));
            routes.Add("Admin_Intro_Handler", new Route("admin/introduction/handler", new core_IntroductionHandler()));
            routes.Add("Admin_Category_Handler", new Route("admin/category/handler", new core_CategoryHandler()));
            routes.Add("Admin_Tag_Handler", new Route("admin/tag/handler", new core_TagHandler()));

            // The English admin handlers are all mapped under the admin/english/ prefix.
            routes.Add("Admin_English_Course_Handler", new Route("admin/english/course/handler", new eng_CourseHandler()));
            routes.Add("Admin_English_Test_Handler", new Route("admin/english/test/handler", new eng_TestHandler()));
            routes.Add("Admin_English_Lecture_Handler", new Route("admin/english/lecture/handler", new eng_LectureHandler()));
            routes.Add("Admin_English_Excercise_Handler", new Route("admin/english/excercise/handler", new eng_ExcerciseHandler()));
            routes.Add("Admin_English_Classroom_Handler", new Route("admin/english/classroom/handler", new eng_ClassroomHandler()));
            routes.Add("Admin_English_Tabletime_Handler", new Route("admin/english/tabletime/handler", new eng_TabletimeHandler()));
            // Route names must be unique in the collection, and adding a duplicate name throws, so
            // any new route needs a name not used above.
            routes.Add("Admin_Schedule_Handler", new Route("admin/english/schedule/handler", new eng_ScheduleHandler()));
            routes.Add("Admin_English_Question_Handler", new Route("admin/english/question/handler", new eng_QuestionHandler()));
            routes.Add("Admin_English_Teacher_Handler", new Route("admin/english/teacher/handler", new eng_TeacherHandler()));

            routes.Add("Admin_English_Level_Handler", new Route("admin/english/level/handler", new eng_LevelHandler()));
            routes.Add("Admin_English_Code_Handler", new Route("admin/english/code/handler", new eng_CodeHandler()));
            

           



        }
        protected void Application_Error(object sender, EventArgs e)
        {

        }
    }
}
