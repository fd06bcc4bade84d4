using SQLite.Net.Async;

namespace pelrivik.XamUtils.Reposiory
{
    /// <summary>
    /// Opens the app's local database file; each platform keeps it in its own place.
    /// </summary>
    public interface ISQLite
    {
        SQLiteAsyncConnection GetAsyncConnection(string dbName);
    }
}
