using System;
using pelrivik.Libraries.Models;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Settings;
using Xamarin.Forms;

namespace pelrivik.Libraries.Helper
{
    /// <summary>
    /// The page a library or a library item opens, as a navigation URI. Addresses travel
    /// encrypted with Password, which every page reading them decrypts with.
    /// </summary>
    public static class LibraryExtension
    {
        /// <summary>
        /// The app's own password for the addresses handed between library pages.
        /// </summary>
        public static string Password => DependencyService.Get<ICryptoHelper>().GetPassword();

        /// <summary>
        /// A publication opens its posts, a normal library its items as tiles, any other the
        /// items of every library by folder.
        /// </summary>
        public static string GetLibraryPage(this Library library)
        {
            switch ((LibraryTypes?)library.LibraryType)
            {
                case LibraryTypes.Publication:
                    return $"PostListPage?id={library.Id}&LibraryTitle={Escape(library.Title)}";
                case LibraryTypes.Normal:
                    return $"SubMenuPage?id={library.Id}&title={Escape(library.Title)}";
                default:
                    return "LibraryFoldersPage";
            }
        }

        /// <summary>
        /// The page for the item's content type; a type no page shows opens the placeholder.
        /// </summary>
        public static string GetLibraryItemPage(this LibraryItemModel item)
        {
            switch ((ContentType?)item.LibraryContentType)
            {
                case ContentType.Pdf:
                    return $"PdfViewPage?url={Encrypt($"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{item.ContentId}")}&title={Escape(item.Name)}";
                case ContentType.WebPage:
                case ContentType.EmbeddedPage:
                    return $"LibraryWebViewPage?id={item.Id}&title={Escape(item.Name)}&url={Encrypt(item.Url)}";
                case ContentType.Video:
                case ContentType.Audio:
                    return $"VideoPage?url={Encrypt(item.Url)}&title={Escape(item.Name)}";
                case ContentType.Gallery:
                    return $"MyGalleryPage?id={item.Id}";
                case ContentType.MixedContent:
                    return $"LibraryListPage?id={item.Id}&title={Escape(item.Name)}";
                default:
                    return $"PlaceholderPage?title={Escape(item.Name)}";
            }
        }

        private static string Encrypt(string url) => Escape(DependencyService.Get<ICryptoHelper>().Encrypt(url ?? "", Password));

        private static string Escape(string text) => Uri.EscapeDataString(text ?? "");
    }
}
