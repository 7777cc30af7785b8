/*
 * Entity Framework access for Class rows: save inserts a class, and Search returns every class
 * whose name contains the given text, each call in its own short-lived context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Madrasa.Models
{
    public class ClassRepository : IClassRepository
    {
        public void save(Class c)
        {

            using (Database1Entities db = new Database1Entities())
            {

                db.Classes.Add(c);
                db.SaveChanges();
            }
        }


        public List<Class> Search(string cn)
        {
            // The finally block disposes the context even if the query throws; the list is filled
            // first because the query runs only when enumerated.
            Database1Entities db=new Database1Entities();
            try{
            db.Configuration.LazyLoadingEnabled = false;
                  List<Class> cl = new List<Class>();
                  // Contains becomes a SQL LIKE match, so an empty string matches every class
                  // name.
                  var classes = db.Classes.Where(x => x.className.Contains(cn));
                  foreach (Class c in classes)
                  {
                      cl.Add(c);
                  }
                  return cl;
             } finally {db.Dispose();}
           
        }
     
    }

}
