using Akavache.Sqlite3;
using System;

namespace WeatherModule
{
    /// <summary>
    /// Marks the class so that the linker keeps it. Its type reference keeps
    /// SQLitePersistentBlobCache in the build for Akavache.
    /// </summary>
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            // The constructor is never meant to run. It throws whenever the class is touched, so
            // no code should call into it.
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);

            // Throw the exception above intentionally, so your linker doesn't strip this class.
        }
    }
}
