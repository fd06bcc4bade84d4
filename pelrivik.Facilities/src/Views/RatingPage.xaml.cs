using System;
using pelrivik.Facilities.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelrivik.Facilities.Views
{
    /// <summary>
    /// A popup where the user gives the facility one to five stars and submits them; the popup
    /// closes once the rating is sent.
    /// </summary>
    public partial class RatingPage : PopupPage
    {
        private int _rating;

        public RatingPage()
        {
            InitializeComponent();
        }

        void OnStarClicked(object sender, EventArgs e)
        {
            _rating = int.Parse(((Button)sender).Text);
            chosenRating.Text = $"{_rating} of 5 stars";
            submit.IsEnabled = true;
        }

        async void OnSubmitClicked(object sender, EventArgs e)
        {
            await ((RatingPageViewModel)BindingContext).OnSubmitCommand(_rating);
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
