using pelrivik.XamUtils.Models;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Facilities.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageCarouselCell : ContentPage
    {
        public ImageCarouselCell (GalleryImage galleryImage)
		{
            try
            {
                // InitializeComponent must run first; MainImage and DescriptionLabel stay null
                // until the XAML is loaded.
                InitializeComponent ();

                MainImage.Source = galleryImage.ImageUrlLarge;
                // galleryImage.Source fills the frame both while ImageUrlLarge loads and if it
                // fails.
                MainImage.LoadingPlaceholder = galleryImage.Source;
                MainImage.ErrorPlaceholder = galleryImage.Source;

                DescriptionLabel.Text = galleryImage.Description;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
		}
	}
}
