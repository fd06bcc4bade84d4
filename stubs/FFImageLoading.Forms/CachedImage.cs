// Stand-in for FFImageLoading.Forms.CachedImage: an image view that loads its Source into a
// file cache (a URI is downloaded once into FFImageLoading/ under the app data folder, a file
// is used where it is) and raises Success with that file, or Error. There are no pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class ImageInformation
    {
        public string FilePath { get; set; }
    }

    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation) => ImageInformation = imageInformation;
            public ImageInformation ImageInformation { get; }
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(Exception exception) => Exception = exception;
            public Exception Exception { get; }
        }
    }

    public class CachedImage : View
    {
        private static readonly HttpClient Http = new HttpClient();
        private int _version;

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null,
            propertyChanged: (b, o, n) => ((CachedImage)b).Load((ImageSource)n));
        /// <summary>
        /// The placeholders, Aspect, downsampling, fade and Transformations are only stored and
        /// never read here, whereas FFImageLoading applies each one when it shows the image.
        /// </summary>
        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);
        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);
        public static readonly BindableProperty FadeAnimationEnabledProperty = BindableProperty.Create(nameof(FadeAnimationEnabled), typeof(bool), typeof(CachedImage), true);
        public static readonly BindableProperty TransformationsProperty = BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage),
            defaultValueCreator: b => new List<ITransformation>());

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;
        public event EventHandler<CachedImageEvents.ErrorEventArgs> Error;

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        /// <summary>How long a downloaded image stays in the cache.</summary>
        public TimeSpan? CacheDuration { get; set; }

        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }
        public bool FadeAnimationEnabled { get => (bool)GetValue(FadeAnimationEnabledProperty); set => SetValue(FadeAnimationEnabledProperty, value); }
        public List<ITransformation> Transformations { get => (List<ITransformation>)GetValue(TransformationsProperty); set => SetValue(TransformationsProperty, value); }

        // async void, as a view loads on the UI thread: the screen's wait for idle covers it.
        // Success and Error come after the Source setter has returned, a cached image's too.
        private async void Load(ImageSource source)
        {
            var version = ++_version;
            try
            {
                await Task.Yield();
                var path = source == null || source.IsEmpty ? null : await FileOf(source);
                if (version == _version && path != null)
                    Success?.Invoke(this, new CachedImageEvents.SuccessEventArgs(new ImageInformation { FilePath = path }));
            }
            catch (Exception ex)
            {
                if (version == _version)
                    Error?.Invoke(this, new CachedImageEvents.ErrorEventArgs(ex));
            }
        }

        private static async Task<string> FileOf(ImageSource source)
        {
            if (source is FileImageSource local)
                return File.Exists(local.File) ? Path.GetFullPath(local.File) : throw new FileNotFoundException("No such image file", local.File);
            if (!(source is UriImageSource uri))
                return null;
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FFImageLoading");
            string name;
            using (var md5 = MD5.Create())
                name = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(uri.Uri.AbsoluteUri))).Replace("-", "") + Path.GetExtension(uri.Uri.AbsolutePath);
            var file = Path.Combine(folder, name);
            // A cached file is reused however old it is, since CacheDuration is never read here;
            // FFImageLoading drops disk entries older than it.
            if (!File.Exists(file))
            {
                var bytes = await Http.GetByteArrayAsync(uri.Uri);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(file, bytes);
            }
            return file;
        }
    }
}
