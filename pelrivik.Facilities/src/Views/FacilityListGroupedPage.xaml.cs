/*
 * Builds the toolbar for a grouped facility list and passes search text to the page's view model.
 * Each time the page appears, toolbar items are added. On Android these are a secondary "All" item
 * plus one item per facility type, all bound to AllFacilitiesCommand. On other platforms a single
 * filter icon is bound to IOSFilteringCommand.
 */
using System;
using Xamarin.Forms;

using Plugin.ExternalMaps;

using pelrivik.Facilities.ViewModels;

namespace pelrivik.Facilities.Views
{
	public partial class FacilityListGroupedPage : ContentPage
	{
		
		public FacilityListGroupedPage()
		{

			InitializeComponent();
		}


		public async void UpdateToolbarItems()
		{
			// Returns early once the toolbar holds two or more items.
			if (ToolbarItems.Count > 1) { return; }

			if(Device.OS == TargetPlatform.Android)
			{
				try
				{
					// A BindingContext of another type gives null, so reading FacilityTypes throws
					// inside the try.
					FacilityListGroupedPageViewModel vm = BindingContext as FacilityListGroupedPageViewModel;

					//All filter item
					ToolbarItem AllFacilityToolbar = new ToolbarItem
					{
						AutomationId = "FacilityListFilterAId",
						Text = string.Format("All {0}", "Itu offices")
					};

					AllFacilityToolbar.SetBinding(ToolbarItem.CommandProperty,
												"AllFacilitiesCommand");

					AllFacilityToolbar.Order = ToolbarItemOrder.Secondary;

					ToolbarItems.Add(AllFacilityToolbar);

					//Filters
					foreach (string item in vm.FacilityTypes)
					{
						ToolbarItem facilityTypeFilterToolbar = new ToolbarItem
						{
							Text = item,
							Order = ToolbarItemOrder.Secondary
						};

						// The type name becomes the command parameter, while the All item passes
						// none.
						facilityTypeFilterToolbar.CommandParameter = item;

						facilityTypeFilterToolbar.SetBinding(ToolbarItem.CommandProperty,
													"AllFacilitiesCommand");

						ToolbarItems.Add(facilityTypeFilterToolbar);
					}

				}
				catch (Exception ex)
				{
					throw ex;

				}
			}
			else
			{
				ToolbarItem IOSToolbar = new ToolbarItem();
				IOSToolbar.SetBinding(ToolbarItem.CommandProperty,
											"IOSFilteringCommand");
				IOSToolbar.Order = ToolbarItemOrder.Primary;
				IOSToolbar.Icon = "filter.png";
				ToolbarItems.Add(IOSToolbar);
			}



		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			UpdateToolbarItems();
		}

		void PickerSearchBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			string newText = "";
			// Null text is treated as empty, so clearing the search passes "" to FilterFacilities.
			if (e.NewTextValue != null)
			{
				newText = e.NewTextValue;

				
			}
			FacilityListGroupedPageViewModel vm = BindingContext as FacilityListGroupedPageViewModel;

			if (newText != null)
			{
				vm.FilterFacilities(newText);

			}
		}

	}
}
