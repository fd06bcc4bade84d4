using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using pelrivik.EmployeeApp.ViewModels;
using pelrivik.Statics;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Views;
using Xamarin.Forms;

using Akavache;
using Acr.UserDialogs;

using pelrivik.XamUtils.Interfaces;

namespace pelrivik.EmployeeApp.Views
{
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Compared by exact string below; any other value takes the else branch, which keeps the
        /// default page background and uses the alternate refresh icon.
        /// </summary>
        private const string AppFlavour = "fendelio";

        private bool _CheckedForNewVersion = false;

        public HomePage()
        {
            InitializeComponent();

            carouselView.IsVisible = false;

            if (AppFlavour.Equals("fendelio"))
            {
                this.BackgroundImage = "HomeBackground.png";
                syncingIcon.Icon = "fa_refresh.png";
            }
            else
            {
                syncingIcon.Icon = "fa_refresh_mirirex.png";
            }

            BlobCache.UserAccount.InsertObject("NumberOfSecond", 15);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (BindingContext is HomePageViewModel viewModel)
            {
                await viewModel.CreateMenuAsync(true);
                if (viewModel.MenuItems.Any())
                {
                    var badgeMenu = viewModel.MenuItems.FirstOrDefault(e => e.BadgeBinding != null);
                    if (badgeMenu != null)
                    {
                        // Set to 0 first so the next assignment is a change and the bound badge
                        // refreshes even when the stored count is unchanged.
                        badgeMenu.BadgeBinding = 0;
                        badgeMenu.BadgeBinding = SheshaAppSettings.NotificationBadge;
                    }
                }
                await viewModel.RefreshToken();

                var updateSetting = SheshaAppSettings.AppUpdate;
                if (!_CheckedForNewVersion && updateSetting != null)
                {
                    await viewModel.CheckAppUpdates();

                    viewModel.IsBusy = true;

                    //check version
                    var isNewVersionAvailable = IsNewerVersionAvailable();
                    viewModel.IsBusy = false;

                    _CheckedForNewVersion = true;
                    if (isNewVersionAvailable)
                    {
                        var update = await UserDialogs.Instance.ConfirmAsync(
                            $"There is a new version of the {DisplayNames.AppName} available. Would you like to get it now?",
                            "New version available!", "Update", "Cancel");
                        if (update)
                        {
                            if (!string.IsNullOrWhiteSpace(updateSetting.AppStoreUrl))
                            {
                                // Cleared again so that returning from the store re-runs the check
                                // on the next appearance and the prompt comes back until the app
                                // is updated.
                                _CheckedForNewVersion = false;
                                Device.OpenUri(new Uri(updateSetting.AppStoreUrl));
                            }
                        }
                        else
                        {
                            // Declining the update closes the app when the platform registers a
                            // closer; without one, the service is null and the page stays open.
                            var app = DependencyService.Get<ICloseApplication>();
                            app?.closeApplication();
                        }
                    }
                }

                // The timer fires first after one second, so 14 true returns plus the final tick
                // give the caption about 15 seconds before its one-second fade starts.
                var count = 14;
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (count > 0)
                    {
                        count--;
                        return true;
                    }
                    fadeLayout.FadeTo(0, 1000);
                    return false;
                });
            }
        }

        bool IsNewerVersionAvailable()
        {
            // Stays false if either version fails to parse or any exception is thrown, so no
            // prompt is shown.
            var isNewVersionAvailable = false;
            try
            {
                var apiVersion = SheshaAppSettings.AppUpdate?.VersionNo;
                var currentVersion = DependencyService.Get<IVersionRetrievalService>().Version;
                // Separators are stripped from both values before parsing, so "1.2.3" becomes 123
                // and the two are compared as plain numbers.
                apiVersion = apiVersion?.RemoveAllNonAlphaNumericCharacters();
                currentVersion = currentVersion.RemoveAllNonAlphaNumericCharacters();
                double availableVersion;
                double currentAppVersion;
                if (double.TryParse(apiVersion, NumberStyles.Any, CultureInfo.InvariantCulture,
                        out availableVersion)
                    && double.TryParse(currentVersion, NumberStyles.Any, CultureInfo.InvariantCulture, 
                        out currentAppVersion))
                {
                    isNewVersionAvailable = availableVersion > currentAppVersion;
                }
            }
            catch (Exception)
            {
            }

            return isNewVersionAvailable;
        }

        public async void LoadBannerImages()
        {
            var banners = new List<CarouselImageViewModel>();
            banners = new List<CarouselImageViewModel>
            {
                new CarouselImageViewModel
                {
                    ImageSource = "conference.jpg"
                }
            };

            var carouselControl = new NoticeImageCarouselView(banners)
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };


            carouselView.Children.Add(carouselControl);

            // The banner list is built with one item just above, so this branch is only reached if
            // that list is emptied.
            if (banners.Count() == 0)
            {
                carouselView.IsVisible = false;
            }
        }
    }
}
