using System;
using System.IO;
using pelrivik.XamUtils.Reposiory;
using SQLite.Net.Async;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>The app's databases, kept in its own files folder.</summary>
    public class SQLiteAndroid : ISQLite
    {
        public SQLiteAsyncConnection GetAsyncConnection(string dbName)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            // Each call opens a new connection, and the same dbName always maps to the same file.
            return new SQLiteAsyncConnection(Path.Combine(folder, dbName));
        }
    }
}
