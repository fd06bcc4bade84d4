using System;
using Akavache.Sqlite3;

namespace pelrivik.Libraries
{
    //workaround to linker removing classed from compilation
    [Preserve]
    public static class LinkerPreserve
    {
        /// <summary>
        /// Referencing the Akavache SQLite cache type keeps it from being stripped by the linker;
        /// the constructor throws, so touching this class at runtime always fails.
        /// </summary>
        static LinkerPreserve()
        {
            var typeName = typeof(SQLitePersistentBlobCache).FullName;
            throw new Exception(typeName);
        }
    }

    public class PreserveAttribute : System.Attribute
    {

    }
}
