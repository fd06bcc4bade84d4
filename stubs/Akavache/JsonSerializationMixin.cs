// Stand-in for Akavache's object extensions: values are stored as JSON.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache cache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return cache.Insert(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), absoluteExpiration);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache cache, string key)
        {
            return cache.Get(key).Select(data => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data)));
        }

        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache cache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return cache.GetObject<T>(key).Catch<T, KeyNotFoundException>(_ =>
                Observable.FromAsync(fetchFunc).Do(value => cache.InsertObject(key, value, absoluteExpiration)));
        }

        /// <summary>
        /// Emits the cached value first, when there is one, then fetches, stores and emits the
        /// fresh value; a cached value whose creation time fails fetchPredicate is not refetched.
        /// </summary>
        public static IObservable<T> GetAndFetchLatest<T>(this IBlobCache cache, string key, Func<Task<T>> fetchFunc,
            Func<DateTimeOffset, bool> fetchPredicate = null, DateTimeOffset? absoluteExpiration = null, bool shouldInvalidateOnError = false)
        {
            return Observable.Create<T>(async observer =>
            {
                var createdAt = await cache.GetCreatedAt(key);
                if (createdAt != null)
                    observer.OnNext(await cache.GetObject<T>(key));
                if (createdAt == null || fetchPredicate == null || fetchPredicate(createdAt.Value))
                {
                    T fresh;
                    try
                    {
                        fresh = await fetchFunc();
                    }
                    catch (Exception ex)
                    {
                        if (shouldInvalidateOnError)
                            await cache.Invalidate(key);
                        observer.OnError(ex);
                        return;
                    }
                    await cache.InsertObject(key, fresh, absoluteExpiration);
                    observer.OnNext(fresh);
                }
                observer.OnCompleted();
            });
        }
    }
}
