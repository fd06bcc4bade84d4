using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace pelrivik.XamUtils.Reposiory
{
    /// <summary>
    /// Repository contract; TId is contravariant because identifiers are only passed in.
    /// </summary>
    public interface IServiceApi<T, in TId> where T : class
    {
        Task<IEnumerable<T>> GetAll();
        Task<T> Get(TId id);
        Task<T> AddOrUpdate(T item);
        Task<bool> Delete(T item);
        /// <summary>
        /// The queryId names the query whose results are pulled into local storage.
        /// </summary>
        Task<bool> Pull(string queryId, IQueryable<T> query);
    }
}
