using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using pelrivik.Gallery.Models;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;

namespace pelrivik.Gallery.Services
{
    /// <summary>
    /// Reads the gallery from the local SQLite store and refreshes it from the backend.
    /// </summary>
    public class DataService : IDataService
    {
        private ServiceApi<GalleryImage, Guid> _galleryTable;

        public DataService()
        {
            _galleryTable = new ServiceApi<GalleryImage, Guid>( SheshaAppSettings.BackendUrl, "galleryApi", "localstore.db3");
        }
        public async Task<List<GalleryImage>> GetGalleryPictures()
        {
            // Returns only active images; an empty table yields an empty list.
            return await _galleryTable.Table.Where(e => e.InactiveFlag == false).ToListAsync();
        }

        public async Task Init()
        {
            // Passes the API name and backend URL in the reverse order from the constructor.
            _galleryTable = new ServiceApi<GalleryImage, Guid>("galleryApi", SheshaAppSettings.BackendUrl, "localstore.db3");

        }

        public async Task GetOnlineGallery()
        {
            // Fills the local table from the backend sync endpoint.
            await _galleryTable.Pull("syncGallery");
        }
    }
}
