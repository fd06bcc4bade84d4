// Stand-in for SQLite.Net-PCL's async API: each call is handed to sqlite-net-pcl, which does the
// work. Tables take a property named Id as their primary key.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SQLite.Net
{
    /// <summary>Raised by the database on a failed statement.</summary>
    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace SQLite.Net.Async
{
    public class SQLiteAsyncConnection
    {
        private readonly global::SQLite.SQLiteAsyncConnection _inner;

        public SQLiteAsyncConnection(string databasePath)
        {
            _inner = new global::SQLite.SQLiteAsyncConnection(databasePath);
        }

        public Task CreateTableAsync<T>() where T : class, new() => _inner.CreateTableAsync<T>(global::SQLite.CreateFlags.ImplicitPK);

        public Task DropTableAsync<T>() where T : class, new() => _inner.DropTableAsync<T>();

        public AsyncTableQuery<T> Table<T>() where T : class, new() => new AsyncTableQuery<T>(_inner.Table<T>());

        public Task<int> InsertOrReplaceAsync(object item) => _inner.InsertOrReplaceAsync(item);

        public Task<int> DeleteAsync(object item) => _inner.DeleteAsync(item);

        public Task<T> FindAsync<T>(object primaryKey) where T : class, new() => _inner.FindAsync<T>(primaryKey);
    }

    public class AsyncTableQuery<T> where T : class, new()
    {
        private readonly global::SQLite.AsyncTableQuery<T> _inner;

        internal AsyncTableQuery(global::SQLite.AsyncTableQuery<T> inner)
        {
            _inner = inner;
        }

        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predicate) => new AsyncTableQuery<T>(_inner.Where(predicate));
        public AsyncTableQuery<T> OrderBy<U>(Expression<Func<T, U>> orderExpr) => new AsyncTableQuery<T>(_inner.OrderBy(orderExpr));
        public AsyncTableQuery<T> OrderByDescending<U>(Expression<Func<T, U>> orderExpr) => new AsyncTableQuery<T>(_inner.OrderByDescending(orderExpr));
        public Task<List<T>> ToListAsync() => _inner.ToListAsync();
        public Task<T> FirstOrDefaultAsync() => _inner.FirstOrDefaultAsync();
    }
}

namespace SQLite.Net.Attributes
{
    /// <summary>Keeps a property out of the table.</summary>
    public class IgnoreAttribute : global::SQLite.IgnoreAttribute
    {
    }

    /// <summary>Marks the key column (tables also take a property named Id as their key).</summary>
    public class PrimaryKeyAttribute : global::SQLite.PrimaryKeyAttribute
    {
    }
}
