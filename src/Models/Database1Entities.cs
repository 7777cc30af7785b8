/*
 * Entity Framework context bound to the connection string named Database1Entities, exposing users,
 * classes, files and user-class links.
 */
namespace Madrasa.Models
{
    using System.Data.Entity;
    
    public class Database1Entities : DbContext
    {
        static Database1Entities()
        {
            // A null initializer stops Entity Framework from creating or altering the schema, so
            // the database must already exist.
            Database.SetInitializer<Database1Entities>(null);
        }

        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>().HasKey(x => x.username);
            // Links use a composite key of username and classId, so a user can be linked to a
            // given class only once.
            modelBuilder.Entity<UserClass>().HasKey(x => new { x.username, x.classId });
        }
    
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Class> Classes { get; set; }
        public virtual DbSet<File> Files { get; set; }
        public virtual DbSet<UserClass> UserClasses { get; set; }
    }
}
