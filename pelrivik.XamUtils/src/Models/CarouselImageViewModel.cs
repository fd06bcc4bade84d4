using Xamarin.Forms;

namespace pelrivik.XamUtils.Models
{
    /// <summary>
    /// Plain data holder for one carousel banner; setting a property raises no change notification,
    /// so a bound view will not refresh on later edits.
    /// </summary>
    public class CarouselImageViewModel
    {
        public string Name { get; set; }

        public string WebViewUri { get; set; }

        public string ImageUri { get; set; }

        public long BannerImageId { get; set; }

        public ImageSource ImageSource { get; set; }
    }
}
