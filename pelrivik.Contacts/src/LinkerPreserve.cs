using Akavache.Sqlite3;
using System;

namespace pelrivik.Contacts
{
    /// <summary>
    /// The Preserve attribute and the typeof reference to SQLitePersistentBlobCache keep the linker
    /// from stripping the SQLite cache type; the constructor is not meant to run.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            throw new System.Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
    }
}
