/*
 * Entity for a Class row, holding its uploaded File records and its UserClasses links; the
 * constructor starts both collections as empty sets so items can be added without null checks.
 */
namespace Madrasa.Models
{
    using System.Collections.Generic;
    
    public class Class
    {
        public Class()
        {
            this.Files = new HashSet<File>();
            this.UserClasses = new HashSet<UserClass>();
        }
    
        public int classId { get; set; }
        public string className { get; set; }
        public string description { get; set; }
    
        public virtual ICollection<File> Files { get; set; }
        public virtual ICollection<UserClass> UserClasses { get; set; }
    }
}
