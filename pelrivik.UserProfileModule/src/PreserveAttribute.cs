using Akavache.Sqlite3;
using System;

namespace pelrivik.UserProfileModule
{
    [Preserve]
    public static class LinkerPreserve
    {

        static LinkerPreserve()
        {
            // The throw only makes this type reference SQLitePersistentBlobCache so the linker
            // keeps it; this constructor is never meant to run.
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : System.Attribute
    {
        public PreserveAttribute()
        {
        }
    }
}
