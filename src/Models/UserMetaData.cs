/*
 * Holds the validation rules for user fields and the Entity Framework data access for users, along
 * with several repository interfaces. Each UserRepository method opens its own Database1Entities
 * context and disposes it before returning, and every lookup goes through Find on the username,
 * which is the user's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
 using System.Data.Entity;


namespace Madrasa.Models{
   /// <summary>
   /// Required rejects a missing or empty value with the given message; phoneNo has no rule, so it
   /// may be left blank.
   /// </summary>
   public class UserMetaData
    {
        [Required(ErrorMessage="Required !!")]
        public string username { get; set; }
        [Required(ErrorMessage = "Required !!")]
        public string password { get; set; }
        [Required]
        public string type { get; set; }
        public string phoneNo { get; set; }
        [Required]
        public string firstName { get; set; }
        [Required]
        public string lastName { get; set; }
    }
    public class UserRepository:IUserRepository{
        public void save(User u) {
            using (Database1Entities c=new Database1Entities()){
                c.Users.Add(u);
                // The insert only reaches the database here.
                c.SaveChanges(); 
            }
        }

        /// <summary>
        /// Only u.username is read; the result is the stored user, or null when no row has that
        /// username.
        /// </summary>
        public User validateUser(User u) { 
             using(Database1Entities c=new Database1Entities()){
                 User user=c.Users.Find(u.username); // select * from users where users.username=u.username
                 return user;  
             }

           
        }
        public User CheckUserName(string name) {
            using (Database1Entities c = new Database1Entities()) {
                User user = c.Users.Find(name); // select * from users where users.username=name
                return user; 
            }
        }
        /// <summary>
        /// Loads the tracked row, copies every field onto it and saves; an unknown username makes
        /// stored null, so the first assignment throws.
        /// </summary>
        public Boolean Update(User user) {

            using(Database1Entities c=new Database1Entities()){
                User stored=c.Users.Find(user.username);
                stored.username=user.username;
                stored.password=user.password;
                stored.type=user.type;
                stored.firstName=user.firstName;
                stored.lastName=user.lastName;
                stored.phoneNo=user.phoneNo;
                c.SaveChanges();
               // True is the only value returned; failures surface as exceptions.
               return true;
            }
        }
    }
    public interface IUserClassRepository {
        Class getFirstClass(User user);  
    }
    public interface IClassRepository {
        void save(Class c);
        List<Class> Search(string cn); 
    }

    public interface IFilesRepository {
        List<File> Assignments(int cid);
        List<File> Quizzes(int cid);
        List<File> Lectures(int cid);
    }
    

    /// <summary>
    /// UserRepository is the implementation shown for this contract.
    /// </summary>
    public interface IUserRepository
    {
        void save(User u);
        User validateUser(User u);
        User CheckUserName(string name);
        Boolean Update(User user);
    }

    public interface Interface1
    {
        void save(User u);
    }
}
