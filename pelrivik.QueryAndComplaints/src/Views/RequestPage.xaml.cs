/*
 * Shows a checklist that the view model builds. A switch ticks or clears every item in that
 * checklist at once.
 */
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using  FFImageLoading.Forms;
using Prism.Navigation;
using pelrivik.XamUtils.Controls;
using Microsoft.Practices.Unity;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.Statics.Controls;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class RequestPage : ContentPage
    {
        RequestPageViewModel vm;

        public RequestPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the view model again on every appearance, so the switch handler always works with
        /// the current binding context.
        /// </summary>
        protected override void OnAppearing()
        {
            vm = BindingContext as RequestPageViewModel;
            // The checklist the view model made from the items passed in.
            CheckList.Content = vm?.multiPage;
        }

        void Switch_Toggled(object sender, ToggledEventArgs e)
        {
            // Until the page has appeared at least once, vm is null and toggling the switch does
            // nothing.
            if (this.vm == null)
                return;

            if (e.Value)
            {
                this.vm.multiPage.SelectAll();
            }
            else
            {
                this.vm.multiPage.SelectNone();
            }


        }

    }
}
