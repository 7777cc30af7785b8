/*
 * Entity for an uploaded file: path is the web path Save builds, type is the category string the
 * listings filter on, and classId names the owning Class.
 */
namespace Madrasa.Models
{
    public class File
    {
        public int Id { get; set; }
        public string path { get; set; }
        public int classId { get; set; }
        public string type { get; set; }
        public string name { get; set; }
    
        public virtual Class Class { get; set; }
    }
}
