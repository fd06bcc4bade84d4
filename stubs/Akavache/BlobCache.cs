// Stand-in for Akavache's BlobCache: each cache is one JSON file in the app's data folder
// (LocalApplicationData/ApplicationName), holding every key with its creation and expiry times.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Akavache.Sqlite3;
using Newtonsoft.Json;

namespace Akavache
{
    public interface IBlobCache
    {
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);
        /// <summary>Errors with KeyNotFoundException when the key is missing or expired.</summary>
        IObservable<byte[]> Get(string key);
        IObservable<DateTimeOffset?> GetCreatedAt(string key);
        IObservable<Unit> Invalidate(string key);
        IObservable<Unit> InvalidateAll();
    }

    public static class BlobCache
    {
        private static string _applicationName;
        private static SQLitePersistentBlobCache _localMachine;
        private static SQLitePersistentBlobCache _userAccount;

        public static string ApplicationName
        {
            get
            {
                if (_applicationName == null)
                    throw new InvalidOperationException("Make sure to set BlobCache.ApplicationName on startup");
                return _applicationName;
            }
            set
            {
                _applicationName = value;
                _localMachine = null;
                _userAccount = null;
            }
        }

        public static IBlobCache LocalMachine => _localMachine ?? (_localMachine = new SQLitePersistentBlobCache(PathOf("LocalMachine")));

        public static IBlobCache UserAccount => _userAccount ?? (_userAccount = new SQLitePersistentBlobCache(PathOf("UserAccount")));

        private static string PathOf(string cacheName)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), ApplicationName, "BlobCache");
            return Path.Combine(folder, cacheName + ".json");
        }
    }

}

namespace Akavache.Sqlite3
{
    /// <summary>
    /// The persistent cache behind LocalMachine and UserAccount, kept here in one JSON file.
    /// </summary>
    public class SQLitePersistentBlobCache : IBlobCache
    {
        private class Entry
        {
            public string Data { get; set; }
            public DateTimeOffset CreatedAt { get; set; }
            public DateTimeOffset? ExpiresAt { get; set; }
        }

        private readonly string _path;
        private readonly object _lock = new object();
        private Dictionary<string, Entry> _entries;

        public SQLitePersistentBlobCache(string path)
        {
            _path = path;
        }

        private Dictionary<string, Entry> Entries
        {
            get
            {
                if (_entries == null)
                    _entries = File.Exists(_path) ? JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(_path)) : new Dictionary<string, Entry>();
                return _entries;
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonConvert.SerializeObject(Entries));
        }

        private Entry Find(string key)
        {
            if (Entries.TryGetValue(key, out var entry) && (entry.ExpiresAt == null || entry.ExpiresAt > DateTimeOffset.Now))
                return entry;
            return null;
        }

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            lock (_lock)
            {
                // Bytes are kept as UTF-8 text, so data that is not valid UTF-8 comes back
                // altered. Akavache gives back the bytes as inserted.
                Entries[key] = new Entry { Data = Encoding.UTF8.GetString(data), CreatedAt = DateTimeOffset.Now, ExpiresAt = absoluteExpiration };
                Save();
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<byte[]> Get(string key)
        {
            return Observable.Defer(() =>
            {
                lock (_lock)
                {
                    var entry = Find(key);
                    return entry == null
                        ? Observable.Throw<byte[]>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."))
                        : Observable.Return(Encoding.UTF8.GetBytes(entry.Data));
                }
            });
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            lock (_lock)
                return Observable.Return(Find(key)?.CreatedAt);
        }

        public IObservable<Unit> Invalidate(string key)
        {
            lock (_lock)
            {
                if (Entries.Remove(key))
                    Save();
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> InvalidateAll()
        {
            lock (_lock)
            {
                Entries.Clear();
                Save();
            }
            return Observable.Return(Unit.Default);
        }
    }
}
