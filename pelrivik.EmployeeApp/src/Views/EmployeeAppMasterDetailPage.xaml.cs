using System;
using System.Linq;
using FormsToolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrivik.EmployeeApp.ViewModels;
using MR.Gestures;
using pelrivik.XamUtils;
using pelrivik.Statics;
using pelrivik.XamUtils.Settings;
using FFImageLoading.Forms;

namespace pelrivik.EmployeeApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EmployeeAppMasterDetailPage : MasterDetailPage, Prism.Navigation.IMasterDetailPageOptions
	{
		public EmployeeAppMasterDetailPage ()
		{
            try {
			InitializeComponent ();
            } catch (Exception  ex) {
                throw ex;
            }


        }

        public bool IsPresentedAfterNavigation
        {
            // Prism reads this after navigation: the menu stays open on tablets and desktops but
            // closes on phones.
            get { return Device.Idiom != TargetIdiom.Phone; }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            var model = (BindingContext as EmployeeAppMasterDetailPageViewModel);
            // A changed profile shows in the header: the user's name and picture again.
            MessagingService.Current.Subscribe("profileUpdated", e =>
            {
                model.EmployeeModel = SheshaAppSettings.GetUserInfo();
                ((CachedImage)profile.Content).Source = SheshaAppSettings.ProfilePic;
            });
            // Loads only while both menu lists are empty, so showing the page again keeps items
            // already loaded. A BindingContext of any other type makes model null and throws here.
            if (!model.MenuItems.Any() && !model.FooterMenuItems.Any())
                await model.LoadDataAsync();


        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Every disappearance drops the "profileUpdated" subscription.
            MessagingService.Current.Unsubscribe("profileUpdated");
        }

        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }


        void StackLayout_Tapped(object sender, TapEventArgs e)
        {

        }

	}
}
