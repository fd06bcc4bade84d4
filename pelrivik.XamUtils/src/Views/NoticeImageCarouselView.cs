using System.Collections.Generic;
using pelrivik.XamUtils.Models;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Views
{
    /// <summary>
    /// The banner images, one at a time, swiped through.
    /// </summary>
    public class NoticeImageCarouselView : CarouselView
    {
        /// <summary>
        /// AspectFill fills each slide and crops what overflows, so banners of another shape leave
        /// no empty bars.
        /// </summary>
        public NoticeImageCarouselView(List<CarouselImageViewModel> images)
        {
            ItemsSource = images;
            ItemTemplate = new DataTemplate(() =>
            {
                var image = new Image { Aspect = Aspect.AspectFill };
                image.SetBinding(Image.SourceProperty, nameof(CarouselImageViewModel.ImageSource));
                return image;
            });
        }
    }
}
