using System;
using Akavache.Sqlite3;
namespace pelrivik.Facilities
{
	// A class that gets injected into the linker descriptor file which preserves stuff for the linker
	[Preserve]
	public static class LinkerPreserve
	{
		/// <summary>
		/// Running this throws; the class only references the SQLite blob cache type so the linker
		/// keeps it.
		/// </summary>
		static LinkerPreserve ()
		{
			throw new Exception (typeof(SQLitePersistentBlobCache).FullName);
		}
	}

	// Attribute that tells the linker to not link or remove a method or class
	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute ()
		{
		}
	}
}
