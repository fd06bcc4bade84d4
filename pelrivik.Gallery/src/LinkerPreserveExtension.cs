using System;
using Akavache.Sqlite3;

namespace pelrivik.Gallery
{
    /// <summary>
    /// Marks this type for the linker so the static constructor below, and the Akavache type it
    /// names, are kept in the build.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            // We need a reference to the following DLLs or else
            // they will be stripped out by the linker
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : Attribute
    {
        public PreserveAttribute()
        {
        }
    }
}
