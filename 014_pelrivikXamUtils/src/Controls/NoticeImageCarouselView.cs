using System.Collections.Generic;
using pelrivik.XamUtils.Models;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A swiped row of banner images, one per item.
    /// </summary>
    public class NoticeImageCarouselView : ContentView
    {
        public NoticeImageCarouselView(List<CarouselImageViewModel> images)
        {
            Content = new CarouselView
            {
                ItemsSource = images,
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new Image { Aspect = Aspect.AspectFill };
                    image.SetBinding(Image.SourceProperty, nameof(CarouselImageViewModel.ImageSource));
                    return image;
                })
            };
        }
    }
}
