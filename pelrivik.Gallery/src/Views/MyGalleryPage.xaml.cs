/*
 * Shows a three-column grid of image thumbnails when the page is navigated to. OnNavigatingTo
 * chooses the source from the navigation parameters. With an "id", it reads a library item and
 * deserializes its JSON into content entries. Otherwise, it fetches the gallery pictures. Both
 * sources are mapped to gallery images with 150 and 512 sized URLs. OrderImages then gives each
 * image a row and column, a GalleryImageView is placed in each cell, and tapping a tile runs the
 * view model's SelectedItemCommand with that image.
 */
using pelrivik.Gallery.Models;
using pelrivik.Gallery.Services;
using pelrivik.Gallery.ViewModels;
using pelrivik.Libraries.Models;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Extensions;
using FFImageLoading.Forms;
using Prism.Navigation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Gallery.Views
{
    public partial class MyGalleryPage : ContentPage, INavigationAware
    {
        public MyGalleryPage()
        {
            InitializeComponent();
        }
        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
        }

        /// <summary>
        /// The XAML content is replaced only when at least one image is found. Otherwise the
        /// placeholder layout stays.
        /// </summary>
        public async void OnNavigatingTo(NavigationParameters parameters)
        {
            var imagesToDisplay = new List<pelrivik.XamUtils.Models.GalleryImage>();
            if (parameters.ContainsKey("id")) {
                // The id arrives as a string and is converted to a Guid for the lookup.
                var libraryId = (string)parameters["id"];
                Libraries.Services.IDataService libraryDataService = Libraries.LibrariesModule.DataClient;
                var libraryItem = await libraryDataService.GetLibraryItem(libraryId.ToGuid());
                // With no library item there is nothing to show, so the page keeps its original
                // content.
                if (libraryItem == null)
                    return;
                List<LibraryContent> contents = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LibraryContent>>(libraryItem.JSONInfo);
                // The 150 URL feeds the tile thumbnail. The 512 URL is only stored on the image
                // here.
                imagesToDisplay = contents.Select(x => new pelrivik.XamUtils.Models.GalleryImage { ImageId = x.FileId.Value.ToString(), Description = x.Description ?? "", ImageUrl = x.FileId.Value.ToImageUrl(150), ImageUrlLarge = x.FileId.Value.ToImageUrl(512) }).ToList();

            }   
            else
            {
                var service = new DataService();
                var images = await service.GetGalleryPictures();
                imagesToDisplay = images.Select(x => new pelrivik.XamUtils.Models.GalleryImage { ImageId = x.PhotoId.ToString(), Description = x.Description ?? "", ImageUrl = x.PhotoId.ToImageUrl(150), ImageUrlLarge = x.PhotoId.ToImageUrl(512) }).ToList();
            }

            if (imagesToDisplay.Count() > 0) {

                var vm = this.BindingContext as MyGalleryPageViewModel;
                // The view model gets the same image objects that become tiles, so a tapped tile's
                // parameter is an item of this collection.
                vm.GalleryImageList = new ObservableCollection<XamUtils.Models.GalleryImage>(imagesToDisplay);

                Grid dashboard = new Grid()
                {
                    ColumnSpacing = 2,
                    RowSpacing = 2,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                ScrollView scrolView = new ScrollView();
                //Populate rows
                Enumerable.Range(0, imagesToDisplay.Count()).ToList().ForEach(x => dashboard.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) }));

                //populate columns
                Enumerable.Range(0, 3).ToList().ForEach(x => dashboard.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }));

                // OrderImages sets Row and Column on each image, and those values pick its grid
                // cell.
                OrderImages(imagesToDisplay).ForEach(x => dashboard.Children.Add(new GalleryImageView(x), x.Column, x.Row));

                placeHolderStackLayout.IsVisible = false;
                // The ScrollView lets rows beyond the screen height be scrolled. Assigning Content
                // replaces the whole XAML layout.
                scrolView.Content = dashboard;
                Content = scrolView;
            }            
        }

        public static int Columns { get; set; } = 3;
        /// <summary>
        /// Fills positions row by row. With 7 images and Columns 3, the rows are 0,0,0,1,1,1,2 and
        /// the columns are 0,1,2,0,1,2,0. The items are changed in place and returned in their
        /// original order in a new list. An empty input gives an empty list.
        /// </summary>
        public static List<pelrivik.XamUtils.Models.GalleryImage> OrderImages(List<pelrivik.XamUtils.Models.GalleryImage> images)
        {
            var imagesToReturn = new List<pelrivik.XamUtils.Models.GalleryImage>();
            int columnCounter = 0;
            int rowCounter = 0;
            
            foreach (var item in images)
            {
                // The wrap check runs before placing, so the first image sits at row 0, column 0.
                if (columnCounter == Columns)
                {
                    columnCounter = 0;
                    rowCounter++;
                }

                item.Row = rowCounter;
                item.Column = columnCounter;
                imagesToReturn.Add(item);
                columnCounter++; 
            }

            return imagesToReturn;

        }

        private class GalleryImageView : ContentView
        {
            public GalleryImageView(pelrivik.XamUtils.Models.GalleryImage square)
            {
                var innerLayout = new RelativeLayout();

                var tapRecognizer = new TapGestureRecognizer();
                // The command is bound by name against the tile's inherited binding context, which
                // is the page's view model.
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "SelectedItemCommand");
                
                tapRecognizer.CommandParameter = square;
                innerLayout.GestureRecognizers.Add(tapRecognizer);

                // Loads the 150-size URL, showing one bundled image while loading and on failure.
                var image = new FastImage()
                {
                    Source = square.ImageUrl,
                    Aspect = Aspect.Fill,
                    LoadingPlaceholder = "report_placeholder.png",
                    ErrorPlaceholder = "report_placeholder.png",
                    DownsampleToViewSize = true
                };

                // Pins the image at the tile's origin and sizes it to the parent's width and
                // height.
                innerLayout.Children.Add(image, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

                Content = innerLayout;


            }
        }
    }
}
