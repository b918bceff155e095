/*
 * Registers the English client site's URL routes. Page routes map slug URLs to .aspx pages under
 * ~/eng, and handler routes map fixed eng/.../handler paths to handler objects. Page route names
 * are held in public string constants and passed to MapPageRoute. RewriteUrl must run once against
 * the application's route table before any of these URLs resolve.
 */
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI;
using System.Security.Cryptography;


namespace BRARALOR.eng.code
{
    public class RegisterRouting
    {
        /// <summary>
        /// Route names used for the page routes; a RouteCollection rejects a second route with the
        /// same name, so each value must stay unique.
        /// </summary>
        public const string routeHome = "client-home";
        public const string routeCategory = "client-category";
        public const string routeCategoryIntroduction = "client-category-introduction";
        public const string routeNews = "client-news";
        public const string routeNewsDetail = "client-news-detail";

        public const string routeProduct = "client-product";
        public const string routeIntroduction = "client-introduction";
        public const string routeClassroom = "client-classroom";
        public const string routeTop = "client-top";



        public const string routeTeacher = "client-teacher";
        public const string routeTeacherDetail = "client-teacher-detail";

        public const string routeSchedule = "client-schedule";
        public const string routeContact = "client-contact";

        public const string routeCourseDetail = "client-course-detail";
        public const string routeTableDetail = "client-table-detail";
        public const string routeTestDetail = "client-test-detail";
        public const string routePractiseDetail = "client-practise-detail";
        public const string routeLectureDetail = "client-lecture-detail";
        public const string routeLectureList = "client-lecture-list";
        public const string routeExcercise = "client-excercise";

        public const string routeRegister = "client-register";
        public const string routeLogin = "client-login";
        public const string routeForgetPassword = "client-forgetpassword";

        public const string routeProfile = "client-profile";

        public const string routeAccountFavorites = "client-account-favorites";
        public const string routeAccountChangeInfo = "client-account-changeinfo";
        public const string routeAccountChangePassword = "client-account-changepassword";


        /// <summary>
        /// Routes are tried in the order they are added, so when a URL fits several patterns, the
        /// earliest registration wins.
        /// </summary>
        public static void RewriteUrl(RouteCollection routes)
        {

            // TOP
            routes.MapPageRoute(routeTop, "top", "~/eng/top.aspx");

            // The empty pattern matches the site root, so a bare request serves index.aspx under
            // the name Default, while trang-chu serves the same page under routeHome.
            routes.MapPageRoute("Default", "", "~/eng/index.aspx");

            //HOME
            routes.MapPageRoute(routeHome, "trang-chu", "~/eng/index.aspx");

            routes.MapPageRoute(routeClassroom, "khai-giang", "~/eng/classroomdetail.aspx");
            routes.MapPageRoute(routeSchedule, "thoi-khoa-bieu", "~/eng/schedule.aspx");
            routes.MapPageRoute(routeTeacher, "giao-vien", "~/eng/teachers.aspx");
            // This pattern has one more segment than giao-vien, so the two never compete;
            // detailTeacher.aspx reads teacherId from RouteData.
            routes.MapPageRoute(routeTeacherDetail, "giao-vien/{teacherId}", "~/eng/detailTeacher.aspx");
            routes.MapPageRoute(routeContact, "lien-he", "~/eng/contact.aspx");
            routes.MapPageRoute(routeNews, "tin-tuc", "~/eng/news.aspx");
            routes.MapPageRoute(routeNewsDetail, "tin-tuc/{newsId}/{Title}.html", "~/eng/newsdetail.aspx");
            routes.MapPageRoute(routeCategory, "danh-muc-tin/{categoryId}/{cTitle}.html", "~/eng/category.aspx");
            routes.MapPageRoute(routeCategoryIntroduction, "trung-tam/{categoryId}/{cTitle}.html", "~/eng/categoryIntroduction.aspx");
            routes.MapPageRoute(routeIntroduction, "gioi-thieu/{introductionId}/{iTitle}.html", "~/eng/introduction.aspx");
            routes.MapPageRoute(routeRegister, "dang-ky", "~/eng/register.aspx");
            routes.MapPageRoute(routeLogin, "dang-nhap", "~/eng/login.aspx");
            routes.MapPageRoute(routeForgetPassword, "quen-mat-khau", "~/eng/forgetpassword.aspx");
            routes.MapPageRoute(routeProfile, "thanh-vien/{UserName}/", "~/eng/profile.aspx");
            // The khoa-hoc patterns differ in segment count: course has 3 segments, table has 4,
            // and practise and lecture have 5 each.
            routes.MapPageRoute(routeCourseDetail, "khoa-hoc/{courseId}/{cTitle}.html", "~/eng/coursedetail.aspx");

            routes.MapPageRoute(routeTableDetail, "khoa-hoc/{cTitle}/{tableId}/{tTitle}.html", "~/eng/table.aspx");

            // This route is added before the lecture route and has the same segment count, so
            // khoa-hoc/a/thuc-hanh/5/b.html is taken here with practiseId=5.
            routes.MapPageRoute(routePractiseDetail, "khoa-hoc/{cTitle}/thuc-hanh/{practiseId}/{pTitle}.html", "~/eng/practisedetail.aspx");
            routes.MapPageRoute(routeTestDetail, "bai-thi/{testId}/{tTitle}.html", "~/eng/test-detail.aspx");
            routes.MapPageRoute(routeLectureDetail, "khoa-hoc/{cTitle}/{tTitle}/{lectureId}/{lTitle}.html", "~/eng/lecturedetail.aspx");
            // Unlike the routes above, this one is named by a string literal rather than by a
            // constant.
            routes.MapPageRoute("Client_English_ViewQuestion", "trang-chu/xem-cau-hoi/{questionId}", "~/eng/popupQuestion.aspx");

            // HANDLER

            routes.Add("Client_Eng_Master_Handler", new Route("eng/master/handler", new BRARALOR.eng.handlers.masterHandler()));
            // Each handler route holds one handler instance as its IRouteHandler. For the handlers
            // shown here, GetHttpHandler returns that same instance, so one object serves every
            // request to the path.
            routes.Add("Client_Eng_Register_Handler", new Route("eng/register/handler", new BRARALOR.eng.handlers.RegisterHandler()));
            routes.Add("Client_Eng_Classroom_Handler", new Route("eng/classroom/handler", new BRARALOR.eng.handlers.ClassroomHandler()));
            routes.Add("Client_Eng_Comment_Handler", new Route("eng/comment/handler", new BRARALOR.eng.handlers.CommentHandler()));
            routes.Add("Client_Eng_Contact_Handler", new Route("eng/contact/handler", new BRARALOR.eng.handlers.ContactHandler()));
            routes.Add("Client_Eng_Profile_Handler", new Route("eng/profile/handler", new BRARALOR.eng.handlers.ProfileHandler()));
            routes.Add("Client_Eng_Question_Handler", new Route("eng/question/handler", new BRARALOR.eng.handlers.QuestionHandler()));
            routes.Add("Client_Eng_Test_Handler", new Route("eng/test/handler", new BRARALOR.eng.handlers.TestHandler()));
            routes.Add("Client_Eng_Lecture_Handler", new Route("eng/lecture/handler", new BRARALOR.eng.handlers.LectureHandler()));
        }
    }
}
