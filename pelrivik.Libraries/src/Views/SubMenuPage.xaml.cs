/*
 * Builds a banner carousel from a fixed one-image list each time the page appears and adds it to
 * carouselView only while that container is empty. If the list ends up empty, the container is
 * hidden. Errors from InitializeComponent are reported to App Center instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.Net.Http;
using Xamarin.Forms.Xaml;
using pelrivik.XamUtils.Models;
using FFImageLoading.Forms;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Views;

namespace pelrivik.Libraries.Views
{
	public partial class SubMenuPage : ContentPage
	{
		public SubMenuPage()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception e)
			{
				var properties = new Dictionary<string, string> {
					{ "Where", "Sub menu page" },
					{ "Status", "Handled" },
				};
				Microsoft.AppCenter.Crashes.Crashes.TrackError(e, properties);
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// This runs on every appearance and is not awaited.
			LoadBannerImages();
		}

		public async void LoadBannerImages()
		{
			List<CarouselImageViewModel> images = new List<CarouselImageViewModel>();
			try
			{
				var imageSources = new List<CarouselImageViewModel>
				{
					new CarouselImageViewModel
					{
                        ImageSource = "conference.jpg",
					}
				};

                images = imageSources;
			}
			catch
			{}
			NoticeImageCarouselView bannerPage = new NoticeImageCarouselView(images);
            bannerPage.VerticalOptions = LayoutOptions.FillAndExpand;
            bannerPage.HorizontalOptions = LayoutOptions.FillAndExpand;
            // The guard stops repeat appearances from stacking duplicate banners, even though a
            // new view is built each time.
            if (carouselView.Children.Count == 0)
                carouselView.Children.Add(bannerPage);

			// With the fixed list the count is 1, so the carousel stays visible.
			if (images.Count() == 0)
			{
				carouselView.IsVisible = false;
			}
		}
	}
}
