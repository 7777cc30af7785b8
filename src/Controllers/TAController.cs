/*
 * Serves the TA area: a full Index page and partial views for assignments, quizzes, announcements,
 * lectures and questions. No action reads the session or passes any data to its view.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Madrasa.Controllers
{
    public class TAController : Controller
    {

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Assignments()
        {
            return PartialView();
        }

        public ActionResult Quizzes()
        {
            return PartialView();
        }

        public ActionResult Announcements()
        {
            return PartialView();
        }

        public ActionResult Lectures()
        {
            return PartialView();
        }
        public ActionResult Questions()
        {
            return PartialView();
        }



    }
}
