/*
 * Entity for a user account, keyed on username by the context, with profile fields and its class
 * links.
 */
namespace Madrasa.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Web.Script.Serialization;

    [MetadataType(typeof(UserMetaData))]
    public partial class User
    {
        public User()
        {
            // The link set starts empty, so links can be added before any are loaded.
            this.UserClasses = new HashSet<UserClass>();
        }
    
        public string username { get; set; }
        /// <summary>
        /// JavaScriptSerializer, and so MVC Json results, leave this field out of serialized
        /// output.
        /// </summary>
        [ScriptIgnore]
        public string password { get; set; }
        public string type { get; set; }
        public string phoneNo { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
    
        public virtual ICollection<UserClass> UserClasses { get; set; }
    }
}
