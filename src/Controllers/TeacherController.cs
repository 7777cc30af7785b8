/*
 * Serves the teacher area: an Index page, partial views that list the current class's assignments,
 * quizzes and lectures straight from the database, file uploads and class creation. The class in
 * use comes from session "classId", set at login; uploads and class creation also require session
 * "type" to be "teacher". Save writes each uploaded file under ~/Files/<type>/ on disk and records
 * a File row whose type and classId feed the listing actions. The db field is used only by Save
 * and is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Madrasa.Models;

namespace Madrasa.Controllers
{
    public class TeacherController : Controller
    {
        /// <summary>
        /// Set only by Save and released in Dispose, so the context lives until MVC disposes the
        /// controller at the end of the request.
        /// </summary>
        private Database1Entities db;
       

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
            using (Database1Entities db = new Database1Entities())
            {
                // With no class in the session, cid falls back to 0, which matches only files
                // stored with classId 0.
                int cid =(int)(Session["classId"] ?? 0);
                // The two Where calls combine into one AND filter; the type string must exactly
                // equal the "type" value Save stored, here "Assignments".
                var files = db.Files.Where(x => x.type == "Assignments").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return PartialView(fs);
            }
            
        }

        public ActionResult Quizzes()
        {
            using (Database1Entities db = new Database1Entities())
            {
                int cid = (int)(Session["classId"] ?? 0);
                var files = db.Files.Where(x => x.type == "Quizzes").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return PartialView(fs);
            }
        }

        public ActionResult Announcements()
        {
            return PartialView();
        }
        public ActionResult Lectures()
        {
            using (Database1Entities db = new Database1Entities())
            {
                int cid = (int)(Session["classId"] ?? 0);
                var files = db.Files.Where(x => x.type == "Lectures").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return PartialView(fs);
            }
            
        }
        public ActionResult Questions()
        {
            return PartialView();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Save()
        {
            // Calling Equals on the literal also works when the session has no "type":
            // Equals(null) is false, so visitors who are not logged in are redirected.
            if (!"teacher".Equals(Session["type"]))
            {
                return RedirectToAction("Index", "Home");
            }
            db = new Database1Entities();
            for (int i = 0; i < Request.Files.Count; i++)
            {
                var file = Request.Files[i];
                // GetFileName strips any directory part sent by the browser, so "C:\docs\hw1.pdf"
                // becomes "hw1.pdf".
                string fileName = System.IO.Path.GetFileName(file.FileName);
                // baseDir is normalized to end with exactly one separator, so the prefix test
                // below cannot match a sibling folder such as "FilesX".
                string baseDir = System.IO.Path.GetFullPath(Server.MapPath("~/Files/")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                // The type comes from the form and may contain "..", so GetFullPath resolves it
                // before the check; a type of "../bin" resolves outside baseDir and the request
                // gets a 400.
                string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, Request["type"] ?? "", fileName));
                // The comparison ignores case because Windows paths are case-insensitive.
                if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    return new HttpStatusCodeResult(400);
                }
                // Files handled earlier in the loop are already saved and committed if a later
                // file fails the check.
                file.SaveAs(target);
                
                // The stored path is a web-relative URL built from the raw type and file name, not
                // the resolved disk path.
                string path = "/Files/" + Request["type"] + "/" + fileName;
                File f = new File();
                f.name = Request["name"];
                f.path = path;
                // A direct unboxing cast: if the session has no classId, this throws
                // NullReferenceException instead of defaulting to 0 as the listing actions do.
                int cid = (int)Session["classId"];
                f.classId = cid;
                f.type = Request["type"];
                db.Files.Add(f);
                // SaveChanges runs once per file, so each row is committed on its own.
                db.SaveChanges();
               
               
            }
            // Renders the Index view directly instead of redirecting.
            return View("Index");
        }
        
        public ActionResult CreateClass()
        {
            return PartialView();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult saveClass(Class c)
        {
            if (!"teacher".Equals(Session["type"]))
            {
                return RedirectToAction("Index", "Home");
            }
            using (Database1Entities db = new Database1Entities())
            {
              
                // The class is stored as posted; no UserClasses row links it to the teacher, so
                // neither login nor changeClass will select it until such a row exists.
                db.Classes.Add(c);
                db.SaveChanges();
                return RedirectToAction("Index", "Teacher");

            }
        }

        /// <summary>
        /// Releases only the context Save created; the other actions dispose their own contexts in
        /// using blocks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && db != null)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
