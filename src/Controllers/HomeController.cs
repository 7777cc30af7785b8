/*
 * Handles the public side of the site: the landing, signup and login pages, account creation,
 * username availability checks and logout. validateUser asks the user repository for the stored
 * account matching the posted one and compares passwords itself. On success it fills the session
 * with the username, the role and, if the user belongs to any class, the first class found. It
 * then redirects by role to the Student, Teacher or TA area; those controllers read the "user",
 * "type" and "classId" session keys to decide access and which class's files to show.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using Madrasa.Models;

using System.Net.Mail;
using System.Web.Security;
using Ninject;

namespace Madrasa.Controllers
{
    public class HomeController : Controller
    {
        private IUserRepository repo;
        /// <summary>
        /// The repository is supplied through the constructor by the Ninject bindings.
        /// </summary>
        public HomeController(IUserRepository user)
        {
            repo = user;
        }
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Signup()
        {
            return View();
        }

        public ActionResult Login()
        {
            return View();
        }

        public ActionResult validateUser(User u)
        {
            User user = repo.validateUser(u);
            
            // The password check happens here against the stored record, not inside the repository
            // lookup; a null result or a mismatch falls through to the Login redirect.
            if (user != null && user.password.Equals(u.password))
            {
                // Clearing first drops a role or class left from an earlier login in the same
                // session, so a user with no class does not inherit the old classId.
                Session.Clear();
                Session["user"] = u.username;
                Session["type"] = user.type;

                using (Database1Entities db = new Database1Entities())
                {
                    
                    if (user != null)
                    {
                        // FirstOrDefault has no ordering, so the code does not define which class
                        // is picked for a user in several; changeClass can switch it later.
                        UserClass uc = db.UserClasses.FirstOrDefault(x => x.username == user.username);
                        if (uc != null)
                        {
                            Class c = db.Classes.Find(uc.classId);
                            Session["class"] = c.className;
                            Session["classId"] = c.classId;
                        }

                    }
                }

                // Role strings must match exactly; any other type still ends at Login, even though
                // the session was already filled above.
                if (user.type == "student")
                {
                    return RedirectToAction("Index", "Student");
                }
                else if (user.type == "teacher")
                {
                    return RedirectToAction("Index", "Teacher");
                }
                else if (user.type == "ta")
                {
                    return RedirectToAction("Index", "TA");
                }
                else
                {
                    return RedirectToAction("Login", "Home");
                }
            }

            return RedirectToAction("Login", "Home");
        }

        [HttpPost]
        public ActionResult Save(User user)
        {
            // An invalid model is not saved, but the user is still redirected to Index.
            if (ModelState.IsValid)
            {
                repo.save(user);
            }
            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Reads the candidate from the "Name" request value and returns true when that username
        /// already exists, false when it is free; AllowGet lets the check be made with a GET.
        /// </summary>
        public JsonResult CheckUserName()
        {
            User user = repo.CheckUserName(Request["Name"]);
            if (user != null)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
           
        }
        
        public ActionResult Logout()
        {
            // Abandoning the session drops every key set at login, so the role areas treat the
            // next request as logged out.
            Session.Abandon();
            return Redirect("Index");
        }

        /// <summary>
        /// Renders the view without the layout, for loading into another page.
        /// </summary>
        public ActionResult About()
        {
            return PartialView();
        }
        

    }
    
}
