/*
 * Join entity linking a user, by username, to a Class by classId, with a relation string;
 * HomeController and StudentController.changeClass read these rows to decide which classes a user
 * may use.
 */
namespace Madrasa.Models
{
    public class UserClass
    {
        public string username { get; set; }
        public int classId { get; set; }
        public string relation { get; set; }
    
        public virtual Class Class { get; set; }
        public virtual User User { get; set; }
    }
}
