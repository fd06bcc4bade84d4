using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

using Newtonsoft.Json;
using LinqToOdata = pelrivik.Libraries.Services.LinqToOData.LinqToOData;

using pelrivik.XamUtils;
using pelrivik.Libraries.Models;

using System.Reactive.Linq;
using Akavache;
using Microsoft.AppCenter.Crashes;

#if NETFX_CORE
#endif

namespace pelrivik.Libraries.Services
{
	public partial class DataService
	{
        public async Task<IEnumerable<LibraryItemModel>> GetLibraryItemsAsync(string libraryId)
        {
            string userId = await _authService.GetUserId();
            var query = _factory.CreateQuery<LibraryItem>("GetLibraryItems");
            var queryResult = await query.ExecuteAsync(new
            {
                userId,
                libraryId
            });
            var result = queryResult.Value;

            return result.Select(j => new LibraryItemModel(j));
        }

        public async Task<IEnumerable<Library>> GetLibraries()
        {
            var query = _factory.CreateQuery<Library>("Libraries");  // get libraries
            var result = await query.ExecuteAsync();

            return result.Value;
        }

        public async Task<bool> SyncLibraryItemAsync()
        {
            try
            {
                var libraries = await GetLibraries();
                foreach (var lib in libraries)
                {
                    var items = await GetLibraryItemsAsync(lib.ID);
                    foreach (var item in items)
                        await _localService.InsertOrReplaceAsync(item);
                }

                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return false;
            }
        }

        public async Task<bool> SyncLibrariesAsync()
        {
            try
            {
                var query = _factory.CreateQuery<Library>("Libraries");
                var result = await query.ExecuteAsync();

                await _localService.InsertOrReplaceAllAsync(result.Value);
                foreach (var library in result.Value)
                {
                    string key = "library-image-" + library.ID;
                    var nullKey = await BlobCache.LocalMachine.GetObject<bool?>(key)
                        .Catch<bool?, KeyNotFoundException>(e => Observable.Return<bool?>(null));
                    if (nullKey == null)
                    {
                        await BlobCache.LocalMachine.InsertObject(key, false); // don't want to do this on every sync
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex); // should not stop here, just track it ans proceed
                return false;
            }
        }

        public async Task<IEnumerable<LibraryItemModel>> GetLibraryItems()
        {
            var result = await _localService.GetLibraryItemsAsync();
            var libraryHints = await _localService.GetLibraryHints();

            foreach (var item in result)
            {
                if (libraryHints != null)
                {
                    var hintUri = (from a in libraryHints where a.PostID == item.PelriVikId select a.Uri).FirstOrDefault();
                    if (hintUri != null)
                        item.HintUri = hintUri;
                }
            }

            return result;
        }

        public async Task<LibraryItemModel> GetLibraryItem(Guid id)
        {
            return (await _localService.GetLibraryItemsAsync(id)).FirstOrDefault();
        }

        public void HideLibraryHint(LibraryItemModel library)
        {
            if (library == null)
            {
                return;
            }
            Task.Run(async () =>
            {
                var libraryModel = await GetLibraryItem(library.Id);
                libraryModel.HintUri = null;
                await _localService.InsertOrReplaceAsync(libraryModel);
            });
        }
    }
}
