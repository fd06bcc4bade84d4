using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A row of pictures, one view per item from the item template.
    /// </summary>
    public class PhotoGallery : RepeaterView<object>
    {
        public PhotoGallery()
        {
            Orientation = StackOrientation.Horizontal;
        }
    }
}
