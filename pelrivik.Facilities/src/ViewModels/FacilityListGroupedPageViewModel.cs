using pelrivik.Facilities.Services;
using pelrivik.Statics;
using pelrivik.SmartService.MobileDTOs;
using Prism.Commands;
using Prism.Navigation;
using System.Collections.Generic;
using System.Diagnostics;
using Acr.UserDialogs;
using System.Linq;
using Microsoft.Practices.Unity;
using System;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.Facilities.ViewModels
{
	public class FacilityListGroupedPageViewModel : PrismBaseViewModel
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool mGPSEnabled;
		private bool GPSEnabled
		{
			get { return mGPSEnabled; }
			set
			{
				if (mGPSEnabled == value)
					return;
				mGPSEnabled = value;
				OnPropertyChanged("GPSEnabled");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IEnumerable<Station> _myFacilities;
		public IEnumerable<Station> MyFacilities
		{
			get { return _myFacilities; }
			set
			{
				if (Equals(_myFacilities, value))
					return;

				_myFacilities = value;
				OnPropertyChanged("MyFacilities");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IEnumerable<Station> _myUnfilteredFacilities;
		public IEnumerable<Station> MyUnfilteredFacilities
		{
			get { return _myUnfilteredFacilities; }
			set
			{
				if (Equals(_myUnfilteredFacilities, value))
					return;

				_myUnfilteredFacilities = value;
				OnPropertyChanged("MyUnfilteredFacilities");
			}
		}		

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private IDataService mDataService;
		private IDataService _dataService
		{
			get { return mDataService; }
			set
			{
				if (Equals(mDataService, value))
					return;

				mDataService = value;
				OnPropertyChanged("_dataService");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IUnityContainer mUnityContainer;
		public IUnityContainer _unityContainer
		{
			get { return mUnityContainer; }
			set
			{
				if (Equals(mUnityContainer, value))
					return;

				mUnityContainer = value;
				OnPropertyChanged("_unityContainer");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _PlaceHolderText;
		public string PlaceHolderText
		{
			get { return _PlaceHolderText; }
			set
			{
				if (string.Equals(_PlaceHolderText, value, System.StringComparison.Ordinal))
					return;

				_PlaceHolderText = value;
				OnPropertyChanged("PlaceHolderText");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		List<string> _facilityTypes;
		public List<string> FacilityTypes
		{
			get { return _facilityTypes; }
			set
			{
				if (Equals(_facilityTypes, value))
					return;

				_facilityTypes = value;
				OnPropertyChanged("FacilityTypes");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DelegateCommand _iosFilteringCommand;
		public DelegateCommand IOSFilteringCommand
		{
			get { return _iosFilteringCommand; }
			set
			{
				if (Equals(_iosFilteringCommand, value))
					return;

				_iosFilteringCommand = value;
				OnPropertyChanged("IOSFilteringCommand");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DelegateCommand<string> _allFacilitiesCommand;
		public DelegateCommand<string> AllFacilitiesCommand
		{
			get { return _allFacilitiesCommand; }
			set
			{
				if (Equals(_allFacilitiesCommand, value))
					return;

				_allFacilitiesCommand = value;
				OnPropertyChanged("AllFacilitiesCommand");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DelegateCommand<Station> _itemTappedCommand;
		public DelegateCommand<Station> ItemTappedCommand
		{
			get { return _itemTappedCommand; }
			set
			{
				if (Equals(_itemTappedCommand, value))
					return;

				_itemTappedCommand = value;
				OnPropertyChanged("ItemTappedCommand");
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DelegateCommand _showMapCommand;
		public DelegateCommand ShowMapCommand
		{
			get { return _showMapCommand; }
			set
			{
				if (Equals(_showMapCommand, value))
					return;

				_showMapCommand = value;
				OnPropertyChanged("ShowMapCommand");
			}
		}




		public FacilityListGroupedPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
			: base(navigationService)
		{
			_unityContainer = unityContainer;
			// The data service is resolved once from the container at construction and reused for
			// every load.
			_dataService = _unityContainer.Resolve<IDataService>();

			IOSFilteringCommand = new DelegateCommand(OnIOSFilteringCommand);
			AllFacilitiesCommand = new DelegateCommand<string>(OnFilterCommand);
			ItemTappedCommand = new DelegateCommand<Station>(OnItemTappedCommand);
			ShowMapCommand = new DelegateCommand(OnShowMapCommand);

			FacilityTypes = new List<string>
			{
				"Domestic", "Regional", "International"
			};
		}

		public async override void OnNavigatingTo(NavigationParameters parameters)
		{
			var loading = UserDialogs.Instance.Loading("Loading....");

			// Throws if "Title" is missing or not a string; the loading dialog shown above would
			// then stay open.
			string title = (string)parameters["Title"];
			Title = title;
						
			base.OnNavigatingTo(parameters);

			try
			{
				var facilities = await _dataService.GetAllFacilitiesAsync();

				// On null or empty results both lists stay as they were, so filters and search keep
				// working on whatever was shown before; a first empty load leaves them null.
				if (facilities?.Count() > 0)
				{
					MyFacilities = facilities;
					MyUnfilteredFacilities = facilities;
				}
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			finally
			{
				// Cleared whether the load completes or fails, and the dialog is closed.
				AppConfig.IsNavitionProcess = false;
				loading.Dispose();
			}
		}

		async void OnIOSFilteringCommand()
		{
			string action = await UserDialogs.Instance.ActionSheetAsync("Filter your offices", "Cancel", null, null, FacilityTypes.ToArray());

			// The sheet is shown before this check, so a choice made while nothing is loaded is
			// discarded instead of filtering a null list.
			if (MyUnfilteredFacilities == null)
				return;

			OnFilterCommand(action);
		}

		void OnFilterCommand(string param)
		{

			// The switch matches only the three FacilityTypes entries; "Domestic" filters on
			// FacilityType.Destination. Any other value, null included, falls through to the
			// checks below.
			var selectedStrings = FacilityTypes.Where(e => e == param).Select(e => e);
			switch (selectedStrings.FirstOrDefault())
            {
                case "Regional":
                    // ToList takes a snapshot, so Count() below does not re-run the filter and the
                    // bound list stays fixed until the next filter.
                    MyFacilities = MyUnfilteredFacilities.Where(e => e.FacilityType == (int)FacilityType.Regional).ToList();

                    // PlaceHolderText is only set here and never cleared, so after one empty
                    // result it keeps that text when later filters find offices.
                    if (MyFacilities.Count() == 0)
                        PlaceHolderText = "Cannot find the results";
					
                    return;
                case "Domestic":
                    MyFacilities = MyUnfilteredFacilities.Where(e => e.FacilityType == (int)FacilityType.Destination).ToList();

                    if (MyFacilities.Count() == 0)
                        PlaceHolderText = "Cannot find the results";

                    return;
                case "International":
                    MyFacilities = MyUnfilteredFacilities.Where(e => e.FacilityType == (int)FacilityType.International).ToList();

                    if (MyFacilities.Count() == 0)
                        PlaceHolderText = "Cannot find the results";

                    return;
            }
			// The action sheet returns its cancel label when dismissed, which here restores the
			// full list.
			if (param == "Cancel")
			{
				MyFacilities = MyUnfilteredFacilities;
				return;
			}

			// An empty or null parameter, or the literal "All Itu offices", resets the filter; any
			// other unmatched value leaves the current list untouched.
			if (string.IsNullOrEmpty(param) || param == string.Format("All {0}", "Itu offices"))
			{
				MyFacilities = MyUnfilteredFacilities;
				return;
			}
			
		}

		public void FilterFacilities(string text)
		{
			// Blank or whitespace-only search text restores the full list rather than matching
			// every name.
			if (string.IsNullOrWhiteSpace(text))
			{
				MyFacilities = MyUnfilteredFacilities;
				return;
			}

			// Case-insensitive substring match on Name, lowering both sides with the current
			// culture; a null Name throws here. Example: "lon" matches "London Office".
			MyFacilities = MyUnfilteredFacilities.Where(e => e.Name.ToLower().Contains(text.ToLower())).ToList();

			if (MyFacilities.Count() == 0)
				PlaceHolderText = "Cannot find the results";
		}

		async void OnItemTappedCommand(Station item)
		{
			// Guards against repeated taps opening the details page twice while navigation is in
			// progress.
			if (IsBusy)
				return;

			IsBusy = true;
			try
			{
				NavigationParameters navparams = new NavigationParameters();
				navparams.Add("facility", item);
				// Navigation failures are reported to App Center rather than crashing the async
				// void handler, and IsBusy is always reset.
				await _navigationService.NavigateAsync("FacilityDetailsPage", navparams, null, true);
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
			}
			finally
			{
				IsBusy = false;
			}


		}

		async void OnShowMapCommand()
		{
			UserDialogs.Instance.ShowLoading("Loading ...");
			NavigationParameters navParameters = new NavigationParameters();
			// Passes the currently filtered list, so the map shows only what the filter or search
			// left visible, possibly null before a load.
			navParameters.Add("items", MyFacilities);
			// Unlike item taps, this has no busy guard or error handling, so an exception here
			// skips HideLoading.
			await _navigationService.NavigateAsync("FacilityMapPage", navParameters, null, true);
			UserDialogs.Instance.HideLoading();
		}
	}
}
