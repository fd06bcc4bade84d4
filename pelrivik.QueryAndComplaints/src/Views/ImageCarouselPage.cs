/*
 * Swipeable photo viewer that receives a gallery collection and a starting image id through Prism
 * navigation. It adds one ImageCarouselCell per image and tells nearby cells to appear as the user
 * swipes, with the page title following the current cell's numbered title.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using pelrivik.QueryAndComplaints.Views.Templates;
using pelrivik.XamUtils.Models;
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
	public partial class ImageCarouselPage : CarouselPage, INavigatingAware
	{
		private ObservableCollection<GalleryImage> _galleryImages;
		/// <summary>
		/// The last cell told to appear; it receives childDissapearing on the next page change.
		/// </summary>
		private ICarouselChildPage previousPage;
		public ImageCarouselPage ()
		{
			InitializeComponent ();

			this.CurrentPageChanged += (sender, e) => {
				Title = CurrentPage.Title;

			};
		}


		protected override void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();

			if (previousPage != null) previousPage.childDissapearing();
		 
			int currentPageIndex = this.Children.IndexOf(this.CurrentPage);
			// Calls childAppearing on up to five cells from the current one and on the five before
			// those. At index 7, p runs 7 to 11, touching cells 7 to 11 and 2 to 6; the p - 5 > 0
			// test never reaches cell 0.
			for (int p = currentPageIndex; p < currentPageIndex + 5; p++)
			{
				if (this.Children.Count > p && this.Children.Count >0)
				{
					var thisPage = Children[p] as ICarouselChildPage;
					thisPage.childAppearing();
					previousPage = thisPage;


				}
				if (p - 5 > 0)
				{
					var thisPage = Children[p - 5] as ICarouselChildPage;
					thisPage.childAppearing();
					previousPage = thisPage;
				}
				Title = CurrentPage.Title;
			}
		}

		public void OnNavigatingTo(NavigationParameters parameters)
		{
			_galleryImages = (ObservableCollection< GalleryImage >)parameters["images"];
			var id= (string)parameters["id"];
			AddImages(_galleryImages,id);

			this.Title = CurrentPage.Title;

		}


		private void AddImages(ObservableCollection<GalleryImage> GalleryImages,string id)
		{
			// Any exception in here is swallowed, so the page keeps whatever cells were already
			// added.
			try
			{
				var index = GalleryImages?.IndexOf(GalleryImages.FirstOrDefault(x => x.ImageId == id));
				int counter = 1;
				if (GalleryImages != null)
				{
					foreach (var obj in GalleryImages)
					{
						// With three images the titles become Photo (1/3), Photo (2/3) and Photo
						// (3/3).
						obj.Title = $"Photo ({counter++}/{GalleryImages.Count})";
						Children.Add(new ImageCarouselCell(obj) { Title = obj.Title });
					}
				}

				if (index != null)
				{
					var page = Children[index.Value] as ICarouselChildPage;
					page.childAppearing();
					CurrentPage = Children[index.Value];
				}

			}
			catch (Exception)
			{
				// ignored
			}
		}

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            GC.Collect();
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
		{
			
		}
	}
}
