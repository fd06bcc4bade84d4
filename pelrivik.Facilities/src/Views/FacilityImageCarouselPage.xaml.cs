/*
 * A carousel page that Prism navigates to. It builds one ImageCarouselCell child for each gallery
 * image passed under "images" and titles each cell with its position. It then shows the cell whose
 * ImageId matches the "id" parameter. The page title follows whichever cell is current, and
 * leaving the page forces a garbage collection.
 */
using System;
using System.Collections.ObjectModel;
using pelrivik.XamUtils.Models;
using Prism.Navigation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;

namespace pelrivik.Facilities.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FacilityImageCarouselPage : CarouselPage, INavigatingAware
    {
        #region [ Variables ]

        ObservableCollection<GalleryImage> _galleryImages;
        #endregion

        #region [ Constructor ]

        public FacilityImageCarouselPage()
        {
            InitializeComponent();
            // Copies the current cell's title to the page, so the "Photo (n/total)" label follows
            // each swipe.
            this.CurrentPageChanged += (sender, e) =>
            {
                this.Title = this.CurrentPage.Title;
            };
        }
        #endregion

        #region [ Events ]

        public void OnNavigatingTo(NavigationParameters parameters)
        {
            var images = (ObservableCollection<GalleryImage>)parameters["images"];
            var id = (string)parameters["id"];

            AddImages(images, id);
            // Sets the title once for the cell shown first, since no swipe has happened yet.
            this.Title = this.CurrentPage.Title;
        }

        #endregion

        #region [ Methods ]
        void AddImages(ObservableCollection<GalleryImage> GalleryImages, string id)
        {
            // Starts at 1, so the third of five images is titled "Photo (3/5)".
            int i = 1;
            try
            {
                if (GalleryImages != null)
                {
                    foreach (var item in GalleryImages)
                    {
                        this.Children.Add(new ImageCarouselCell(item)
                        {
                            Title = $"Photo ({i++}/{GalleryImages.Count})"
                        });
                    }
                }

                // If no ImageId matches, IndexOf returns -1 and indexing Children throws. The
                // catch then leaves the first photo showing.
                var currentIndex = GalleryImages?.IndexOf(GalleryImages.FirstOrDefault(e => e.ImageId == id));
                // set current image being viewed if existing
                if (currentIndex != null)
                {
                    this.CurrentPage = this.Children[currentIndex.Value];
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _galleryImages?.Clear();
            GC.Collect();
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {

        }

        #endregion

    }
}
