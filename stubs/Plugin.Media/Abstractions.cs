// Stand-in for Plugin.Media.Abstractions: the media contract, its options and the file it returns.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreCameraMediaOptions
    {
        /// <summary>The folder, in the app's Pictures or Movies folder, that the new file goes to.</summary>
        public string Directory { get; set; }
        /// <summary>The new file's name; a time-stamped one when not set.</summary>
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
    }

    public sealed class MediaFile : IDisposable
    {
        private bool _disposed;

        public MediaFile(string path, string albumPath = null) => (Path, AlbumPath) = (path, albumPath);

        public string Path { get; }
        public string AlbumPath { get; }

        public Stream GetStream() => _disposed ? throw new ObjectDisposedException(nameof(MediaFile)) : File.OpenRead(Path);

        public void Dispose() => _disposed = true;
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        bool IsTakeVideoSupported { get; }
        bool IsPickVideoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options);
        Task<MediaFile> PickVideoAsync();
    }
}
