/*
 * Page that shows one library item's URL in an embedded web view and can share it. The constructor
 * replaces the XAML content with a stack that holds only a thin progress bar. When Prism navigates
 * here, OnNavigatingTo builds Library either from id, title and encrypted url parameters or from a
 * ready LibraryItemModel, then appends a WebView for its URL. The web view's Navigating and
 * Navigated events show and hide the bar, and the toolbar action shares the current item's name,
 * description and URL.
 */
using pelrivik.Libraries.Helper;
using pelrivik.XamUtils.Helpers;
using FormsToolkit;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrivik.XamUtils.Extensions;
using pelrivik.Libraries.Models;
using Xamarin.Forms.Internals;

namespace pelrivik.Libraries.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibraryWebViewPage : ContentPage, INavigationAware, INavigatedAware, INavigatingAware
    {
        #region Fields

        private LibraryItemModel library;
        private ProgressBar activity_indicator;
        private StackLayout stackLayout;

        #endregion Fields

        #region Properties

        public LibraryItemModel Library
        {
            get => library;
            set
            {
                // Skips the change notification when the same or an equal item is assigned again.
                if (object.Equals(library, value))
                    return;
                library = value;
                OnPropertyChanged(nameof(Library));
            }
        }

        #endregion Properties

        #region Constructors

        public LibraryWebViewPage()
        {
            InitializeComponent();

            activity_indicator = new ProgressBar
            {
                HeightRequest = 3,
                Progress = 0.2,
                IsVisible = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };

            stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            stackLayout.Children.Add(activity_indicator);

            // This replaces the content that InitializeComponent set from XAML; the web view is
            // added to this stack later, below the progress bar.
            Content = stackLayout;
        }

        #endregion Constructors


        #region Methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public async void OnNavigatingTo(NavigationParameters parameters)
        {
            var cryptoHelper = DependencyService.Get<ICryptoHelper>();

            // The bar animates from 0.2 to 0.9 over 900 ms before any parameter is read, so the
            // page is filled only after the animation finishes.
            await activity_indicator.ProgressTo(0.9, 900, Easing.SpringIn);

            if (parameters.ContainsKey("id"))
            {
                var title = (string)parameters["title"];
                // The url parameter arrives encrypted and is decrypted with
                // LibraryExtension.Password before use.
                var url = cryptoHelper.Decrypt((string)parameters["url"], LibraryExtension.Password);
                var id = (string)parameters["id"];
                Library = new LibraryItemModel
                {
                    Id = id.ToGuid(),
                    Name = title,
                    Url = url
                };
            }

            // This is checked after the id branch, so a "library" parameter overrides an item
            // built from id, title and url, and a null value returns here without adding a web
            // view.
            if (parameters.ContainsKey("library"))
            {
                Library = (LibraryItemModel)parameters["library"];
                if (Library == null)
                    return;
            }

            var browser = new WebView
            {
                Source = Library.Url,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            browser.Navigating += OnNavigating;
            browser.Navigated += OnNavigated;

            Title = Library.Name ?? "";
            stackLayout.Children.Add(browser);
        }

        public void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            activity_indicator.IsVisible = true;
        }

        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            activity_indicator.IsVisible = false;
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Sharing does nothing while no Library is set.
            if (Library == null)
                return;
            CrossShare.Current.Share(new ShareMessage()
            {
                Title = Library.Name,
                Text = Library.Description ?? "",
                Url = Library.Url
            });
        }

        #endregion Methods
    }
}
