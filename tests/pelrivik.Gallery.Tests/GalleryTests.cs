using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using pelrivik.Libraries;
using pelrivik.Tests;
using pelrivik.XamUtils.Models;
using Prism.Navigation;
using Prism.Unity;
using Xamarin.Forms;
using Xunit;

namespace pelrivik.Gallery.Tests
{
    public class GalleryTests : AppTest
    {
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(LibrariesModule)).Append(typeof(GalleryModule));

        [Fact]
        public void The_gallery_shows_the_synced_pictures_and_opens_the_carousel_at_the_tapped_one()
        {
            WriteBackend("galleryApi.json", @"[
                {'Id':'9a000000-0000-4000-8000-000000000011','PhotoId':11,'Description':'Year-end party'},
                {'Id':'9a000000-0000-4000-8000-000000000012','PhotoId':12,'Description':'Team day'},
                {'Id':'9a000000-0000-4000-8000-000000000013','PhotoId':13,'Description':'Old office','InactiveFlag':true}]");
            LogIn();
            App.Container.RegisterTypeForNavigation<CarouselPage>("ImageCarouselPage");

            var gallery = Open("Navigation/MyGalleryPage");
            Assert.Equal(2, gallery.Split('\n').Count(l => l.Trim() == "[image]"));
            Assert.DoesNotContain("No pictures yet", gallery);

            var carousel = Screen.Do("tap 12");
            Assert.Contains("Photo (2/2)", carousel);
            Assert.Contains("Team day", carousel);
        }
    }

    /// <summary>
    /// Part 009's ImageCarouselPage as far as the gallery uses it: the pictures under "images",
    /// opened at the one whose ImageId is "id".
    /// </summary>
    public class CarouselPage : ContentPage, INavigatingAware
    {
        public void OnNavigatingTo(NavigationParameters parameters)
        {
            var images = (ObservableCollection<GalleryImage>)parameters["images"];
            var shown = images.Single(i => i.ImageId == (string)parameters["id"]);
            Title = $"Photo ({images.IndexOf(shown) + 1}/{images.Count})";
            Content = new Label { Text = shown.Description };
        }
    }
}
