using System;
using Akavache.Sqlite3;

namespace pelrivik.Events
{
	/// <summary>
	/// The typeof reference keeps SQLitePersistentBlobCache in a linked build.
	/// </summary>
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve ()
		{
			throw new Exception (typeof (SQLitePersistentBlobCache).FullName);
		}
	}

	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute ()
		{
		}
	}
}
