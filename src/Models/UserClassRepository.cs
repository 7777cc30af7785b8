/*
 * Returns the Class of the first UserClasses row found for a user, or null when the user is null,
 * has no rows, or the referenced class is missing; it repeats the lookup done in
 * HomeController.validateUser.
 */
using System.Linq;
using System.Web;

namespace Madrasa.Models
{
    public class UserClassRepository:IUserClassRepository
    {
        public Class getFirstClass(User user)
        {
            using(Database1Entities db =new Database1Entities())
            {
               if (user != null)
                {
                 
                       // There is no ordering, so which link counts as first depends on the
                       // database.
                       UserClass uc = db.UserClasses.FirstOrDefault(x => x.username == user.username);
                        if (uc != null)
                        {
                            Class c = db.Classes.Find(uc.classId);
                            return c;

                        }
                    }
                        return null;
                }
               
            }
        }
         
    }
