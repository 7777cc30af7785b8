/*
 * Loads one category of a class's files per method: Assignments, Quizzes and Lectures each filter
 * File rows by an exact type string and the given class id. Each method opens its own context and
 * copies the results into a List before the context is disposed, so callers receive loaded
 * entities rather than a pending query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Madrasa.Models
{
    public class FilesRepository:IFilesRepository
    {
        public List<File> Assignments(int cid)
        {
            using (Database1Entities db = new Database1Entities())
            {

                // For example, Assignments(3) returns rows with type "Assignments" and classId 3;
                // the cid of 0 used for an empty session matches only rows stored with classId 0.
                var files = db.Files.Where(x => x.type == "Assignments").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                // Enumerating here runs the query while db is still open; returning the query
                // itself would fail once the context is disposed.
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return fs;
            }
        }
        public List<File> Quizzes(int cid)
        {
            using (Database1Entities db = new Database1Entities())
            {

                var files = db.Files.Where(x => x.type == "Quizzes").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return fs;
            }
        }
        public List<File> Lectures(int cid)
        {
            using (Database1Entities db = new Database1Entities())
            {

                var files = db.Files.Where(x => x.type == "Lectures").Where(x => x.classId == cid);
                List<File> fs = new List<File>();
                foreach (File f in files)
                {
                    fs.Add(f);
                }
                return fs;
            }
        }

    }
}
