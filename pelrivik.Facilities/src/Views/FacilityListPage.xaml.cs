/*
 * A Xamarin.Forms page that lists facilities, with a search bar and a filter toolbar that differs
 * by platform. Each time the page appears it builds its toolbar. On Android this is a secondary
 * menu with "All Facilities" plus one entry per facility type, all bound to AllFacilitiesCommand.
 * Elsewhere it is a single icon bound to IOSFilteringCommand. Search text goes out as
 * MessagingService messages, not as direct view-model calls.
 */
using pelrivik.Statics;
using System;
using pelrivik.Facilities.ViewModels;
using FormsToolkit;
using pelrivik.Facilities.Models;
using Xamarin.Forms;
using pelrivik.Facilities.Services;

namespace pelrivik.Facilities.Views
{
    public partial class FacilityListPage : ContentPage
    {
        public FacilityListPage()
        {
            InitializeComponent();

            Title = "Our Offices";
        }

        public async void UpdateToolbarItems()
        {
            // OnAppearing runs on every display, so the build is skipped once more than one item
            // exists.
            if (ToolbarItems.Count > 1)
                return;

            if (Device.OS == TargetPlatform.Android)
            {
                var facilityPageViewModel = BindingContext as FacilityListPageViewModel;
                // Awaited before the loop so FacilityTypes is filled; BindingContext must be a
                // FacilityListPageViewModel here.
                await facilityPageViewModel.UpdateReferenceList();

                var clearFilterToolbarItem = new ToolbarItem
                {
                    AutomationId = "FacilityListFilterAId",
                    Text = "All Facilities"
                };
                clearFilterToolbarItem.SetBinding(MenuItem.CommandProperty, "AllFacilitiesCommand");
                clearFilterToolbarItem.Order = ToolbarItemOrder.Secondary;
                ToolbarItems.Add(clearFilterToolbarItem);
                foreach (var item in facilityPageViewModel.FacilityTypes)
                {
                    var toolbarItem = new ToolbarItem
                    {
                        Text = item.Value,
                        Order = ToolbarItemOrder.Secondary
                    };
                    // Each type entry passes its own text to the shared command, while "All
                    // Facilities" passes no parameter.
                    toolbarItem.CommandParameter = item.Value;
                    toolbarItem.SetBinding(MenuItem.CommandProperty, "AllFacilitiesCommand");
                    ToolbarItems.Add(toolbarItem);
                }
            }
            else
            {
                var filterToolbarItem = new ToolbarItem
                {
                    Order = ToolbarItemOrder.Primary,
                    Icon = "list.png"
                };
                filterToolbarItem.SetBinding(MenuItem.CommandProperty, "IOSFilteringCommand");
                ToolbarItems.Add(filterToolbarItem);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateToolbarItems();
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var input = "";
            if (e.NewTextValue != null)
                input = e.NewTextValue;

            // Null counts as empty: clearing the box sends "loadAllFacilities", while typing "a"
            // sends "facilityInput" with "a".
            if (input.Length < 1)
            {
                MessagingService.Current.SendMessage("loadAllFacilities");
                return;
            }
            else
            {
                MessagingService.Current.SendMessage("facilityInput", input);
            }

        }
    }
}
