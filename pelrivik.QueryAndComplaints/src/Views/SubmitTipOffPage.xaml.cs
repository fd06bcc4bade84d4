/*
 * Code-behind for a tip-off form. Each time the page appears, it resets the incident date and time
 * to now and caps the date at today. It also calls the view model's InitializePicker and builds a
 * places auto-complete control bound to the PlaceSelectedCommand and MapRegion paths. Two picker
 * handlers drive the rest of the form: one turns the chosen suspect count into suspects on the
 * view model, and the other shows the suburb section once a province is picked. The page's
 * BindingContext is expected to be a SubmitTipOffPageViewModel.
 */
using pelrivik.QueryAndComplaints.Controls;
using pelrivik.QueryAndComplaints.Helpers;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Controls;
using pelrivik.XamUtils.Helpers;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.XamUtils.Extensions;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.Media.Abstractions;
using pelrivik.XamUtils.Settings;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory.Model;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SubmitTipOffPage : ContentPage
    {
        public SubmitTipOffPage()
        {
            InitializeComponent();
        }

        #region UI methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On iOS the description editor is focused before the setup steps and unfocused after
            // them; on other platforms focus is left alone.
            if (Device.OS == TargetPlatform.iOS)
                DescriptionEditor.Focus();
            AutoCompleteView();

            SubmitTipOffPageViewModel viewModel = BindingContext as SubmitTipOffPageViewModel;
            viewModel.InitializePicker();


            // The time of offence defaults to the current time of day and is set on every
            // appearance, so an earlier choice is overwritten when the page reappears.
            timeOfOffenceTimePicker.Time = DateTime.Now.TimeOfDay;

            if (Device.OS == TargetPlatform.iOS)
                DescriptionEditor.Unfocus();

            // The date picker cannot go past the moment the page appeared, so future incident
            // dates cannot be picked.
            incidentDateOfOffence.MaximumDate = DateTime.Now;
        }

        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // Index -1 means nothing is selected, and the suspects are left as they are.
            if (picker.SelectedIndex != -1)
            {
                SubmitTipOffPageViewModel viewModel = BindingContext as SubmitTipOffPageViewModel;
                // The placeholder item still creates one suspect, with the flag set to true, and
                // asks the user to add one. Any other item must be a number string: "3" gives
                // CreateSuspects(3, false), and a non-numeric item makes int.Parse throw.
                if ((string)picker.SelectedItem == "Please select")
                {
                    viewModel.CreateSuspects(1,true);
                    UserDialogs.Instance.Alert("Please add at least one suspect");
                }
                else
                    viewModel.CreateSuspects(int.Parse((string)picker.SelectedItem),false);

            }

        }

        public void AutoCompleteView()
        {
            // This method runs from OnAppearing, so the incident date goes back to now every time
            // the page shows.
            incidentDateOfOffence.Date = DateTime.Now;
            var autoComplete = new PlacesAutoComplete
            {
                ApiToUse = PlacesAutoComplete.PlacesApi.Native,
                BackgroundColor = Color.White,
                Placeholder = "Location of incident",
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "SubmitTipOffLocationAutoCompletAId"
            };

            autoComplete.Unfocused += (sender, e) =>
                {
                    UserDialogs.Instance.Alert("unfouced");
                };


            // Both binding paths are names on the view model; the bounds binding uses nameof, so
            // renaming MapRegion is caught at compile time.
            autoComplete.SetBinding(PlacesAutoComplete.PlaceSelectedCommandProperty, "PlaceSelectedCommand");
            autoComplete.SetBinding(PlacesAutoComplete.BoundsProperty, nameof(SubmitTipOffPageViewModel.MapRegion));
    }

        private void Picker_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // Any item other than the placeholder shows the suburb section and resets the suburb
            // label. A null item from a cleared selection also counts as not equal.
            if ((string)picker.SelectedItem != "Select province")
            {
                surburbLayout.IsVisible = true;
                SubmitTipOffPageViewModel viewModel = BindingContext as SubmitTipOffPageViewModel;
                if (viewModel != null)
                    viewModel.ResetSuburLabel();
            }
            else
                surburbLayout.IsVisible = false;

        }

        private void Entry_Focused(object sender, FocusEventArgs e)
        {
            // Once the suburb entry has received focus, it accepts touches and input.
            EntrySuburb.InputTransparent = false;
        }
        #endregion

    }
}
