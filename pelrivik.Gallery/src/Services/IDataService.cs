using System.Collections.Generic;
using System.Threading.Tasks;
using pelrivik.Gallery.Models;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;

namespace pelrivik.Gallery.Services
{
    /// <summary>
    /// The interface definition for the gallery module
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// Returns active images from the local store only, without contacting the backend.
        /// </summary>
        Task<List<GalleryImage>> GetGalleryPictures();
        /// <summary>
        /// Refreshes the local store from the backend.
        /// </summary>
        Task GetOnlineGallery();
    }
}
