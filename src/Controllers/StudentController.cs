/*
 * Serves the student area: Index and UpdateProfile as full pages, and partial views listing the
 * current class's assignments, quizzes and lectures through the files repository. The current
 * class comes from session "classId", which is set at login and can be switched by changeClass,
 * but only to a class the user is linked to through UserClasses. Update lets a logged-in user save
 * only the record whose username matches their session. getTeacher and getClasses return entities
 * as JSON with lazy loading off, so navigation properties stay unloaded instead of being fetched
 * during serialization after the context is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Madrasa.Models;
using System.Data.Entity;

namespace Madrasa.Controllers
{
    public class StudentController : Controller
    {
        private IFilesRepository frepo;
        private IClassRepository crepo;
        private IUserRepository urepo;
        public StudentController(IFilesRepository f, IClassRepository c, IUserRepository u)
        {
            frepo = f;
            crepo = c;
            urepo = u;
        }
        public ActionResult Index()
        {
            if (Session["user"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }

        public ActionResult Assignments()
        {
            // With no class in the session, cid falls back to 0 and the query matches only files
            // whose classId is 0.
            int cid = (int)(Session["classId"] ?? 0);
            List<File> fs = frepo.Assignments(cid);
            return PartialView(fs);
        }

        public ActionResult Quizzes()
        {
            int cid = (int)(Session["classId"] ?? 0);
            List<File> fs = frepo.Quizzes(cid);
            return PartialView(fs);
        }

        public ActionResult Announcements()
        {
            return PartialView();
        }
        
        public ActionResult Lectures()
        {
            int cid = (int)(Session["classId"] ?? 0);
            List<File> fs = frepo.Lectures(cid);
            return PartialView(fs);
        }
        
        public ActionResult Questions()
        {
            return PartialView();
        }

        public ActionResult UpdateProfile()
        {
            return View();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Update(User user)
        {
            // Together with the anti-forgery token, comparing the session username with the posted
            // one stops a user from updating someone else's record; a visitor who is not logged in
            // is sent Home.
            if (Session["user"] == null || !Session["user"].Equals(user.username))
            {
                return RedirectToAction("Index", "Home");
            }
            urepo.Update(user);
            return RedirectToAction("Index", "Student");
        }
        public JsonResult getTeacher()
        {
           Database1Entities db = new Database1Entities();
           // The username to look up comes from the "s1" request value; the JSON result is null
           // when nobody is logged in or no user has that key.
           string username = Request["s1"];
           db.Configuration.LazyLoadingEnabled = false;
           User user = Session["user"] == null ? null : db.Users.Find(username);
           // Find has already materialized the entity, so it can still be serialized after the
           // context is disposed.
           db.Dispose();
           
           return Json(user, JsonRequestBehavior.AllowGet);

        }
        public JsonResult getClasses()
        {
            using (Database1Entities db = new Database1Entities())
            {
                db.Configuration.LazyLoadingEnabled = false;

                List<Class> c = new List<Class>();
                // Always returns a one-element list holding the class with key 1, whatever the
                // user; if that row does not exist, the element is null.
                Class newC = db.Classes.Find(1);
                c.Add(newC);
               return Json(c, JsonRequestBehavior.AllowGet);
            }
        }

        public ActionResult changeClass()
        {
            string cid = Request["cid"];
            int id;
            // A non-numeric cid, or a class the user is not linked to, leaves the session
            // unchanged; for example, cid "7" with a UserClasses row for this user and class 7
            // sets classId to 7. Either way the user is redirected to Index.
            if (int.TryParse(cid, out id))
            {
                using (Database1Entities db = new Database1Entities())
                {
                    string name = (string)Session["user"];
                    if (db.UserClasses.Any(x => x.username == name && x.classId == id))
                    {
                        Session["classId"] = id;
                        Session["class"] = db.Classes.Find(id).className;
                    }
                }
            }
            return RedirectToAction("Index", "Student");
        

        }

        [HttpPost]
        public ActionResult Search(Class cl)
        {
            // Matches classes whose name contains the posted text, through ClassRepository.Search.
            List<Class> c = crepo.Search(cl.className);
            
            return View(c);
        }

      
    }
}
