// Stand-in for Plugin.Media.CrossMedia: the phone's gallery, and what its camera sees, are the
// image and video files in DCIM in the app data folder. Picking or taking one asks the user
// through an action sheet (Acr.UserDialogs) listing them; "Cancel" gives null. A picked file is
// returned where it is; a taken one is first saved into the app's Pictures or Movies folder, as
// the camera app would.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static readonly Lazy<IMedia> _current = new Lazy<IMedia>(() => new FolderMedia());

        public static IMedia Current => _current.Value;
    }

    internal class FolderMedia : IMedia
    {
        private static readonly string[] PhotoTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".heic" };
        private static readonly string[] VideoTypes = { ".mp4", ".3gp", ".mov", ".mkv", ".webm", ".avi" };
        private const string Cancel = "Cancel";

        private static string AppFolder => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

        public static string Gallery => Path.Combine(AppFolder, "DCIM");

        // The phone has a camera and a gallery.
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;
        public bool IsTakeVideoSupported => true;
        public bool IsPickVideoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => PickAsync("Pick a photo", PhotoTypes);

        public Task<MediaFile> PickVideoAsync() => PickAsync("Pick a video", VideoTypes);

        private async Task<MediaFile> PickAsync(string title, string[] types)
        {
            var chosen = await Choose(title, types);
            return chosen == null ? null : new MediaFile(chosen, chosen);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => TakeAsync("Camera: take a photo", PhotoTypes, "Pictures", "IMG_", options);

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => TakeAsync("Camera: record a video", VideoTypes, "Movies", "VID_", options);

        private async Task<MediaFile> TakeAsync(string title, string[] types, string folder, string prefix, StoreCameraMediaOptions options)
        {
            var seen = await Choose(title, types);
            if (seen == null)
                return null;
            var target = Path.Combine(AppFolder, folder, options?.Directory ?? "");
            Directory.CreateDirectory(target);
            var name = options?.Name ?? prefix + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(seen);
            var path = Unique(Path.Combine(target, name));
            File.Copy(seen, path);
            string album = null;
            if (options?.SaveToAlbum == true)
            {
                album = Unique(Path.Combine(Gallery, Path.GetFileName(path)));
                File.Copy(path, album);
            }
            return new MediaFile(path, album);
        }

        private static string Unique(string path)
        {
            var stem = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
            var candidate = path;
            for (var i = 1; File.Exists(candidate); i++)
                candidate = $"{stem}_{i}{Path.GetExtension(path)}";
            return candidate;
        }

        /// <summary>Asks which gallery file (by its path under DCIM) to use; null when cancelled.</summary>
        private static async Task<string> Choose(string title, string[] types)
        {
            Directory.CreateDirectory(Gallery);
            var files = Directory.EnumerateFiles(Gallery, "*", SearchOption.AllDirectories)
                .Where(f => types.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Select(f => f.Substring(Gallery.Length + 1).Replace('\\', '/'))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .ToArray();
            var answer = await UserDialogs.Instance.ActionSheetAsync(title, Cancel, null, null, files);
            return answer == null || answer == Cancel || !files.Contains(answer) ? null : Path.Combine(Gallery, answer);
        }
    }
}
