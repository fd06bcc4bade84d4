using System;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using Prism.Commands;
using Acr.UserDialogs;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Edits a VehicleModel and hands it back to the previous page under the "vehicleDetails" key.
    /// </summary>
    public class VehicleDetailsPageViewModel : PrismBaseViewModel
    {
        private IUnityContainer unityContainer;
        private DelegateCommand saveCommand;
        private VehicleModel vehicle;

        public IUnityContainer _unityContainer
        {
            get
            {
                return unityContainer;
            }
            set
            {
                if (object.Equals(unityContainer, value))
                    return;

                unityContainer = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand SaveCommand
        {
            get
            {
                return saveCommand;
            }
            set
            {
                if (object.Equals(saveCommand, value))
                    return;

                saveCommand = value;
                OnPropertyChanged();
            }
        }

        public VehicleModel Vehicle
        {
            get
            {
                return vehicle;
            }
            set
            {
                if (object.Equals(vehicle, value))
                    return;

                vehicle = value;
                OnPropertyChanged();
            }
        }

        // constructor
        public VehicleDetailsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            SaveCommand = new DelegateCommand(OnSaveCommand);
        }

        async void OnSaveCommand()
        {
            // Make is the only required field; saving stops here while it is empty or whitespace.
            if (string.IsNullOrWhiteSpace(Vehicle.Make))
            {
                UserDialogs.Instance.Alert("Please enter make of the car");
                return;
            }

            // The same key is read in OnNavigatingTo, so the caller passes the current vehicle in
            // and receives it back under one name.
            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("vehicleDetails", Vehicle);

            await _navigationService.GoBackAsync(navparams);
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // Without an incoming vehicle a blank one is created, so OnSaveCommand always has a
            // non-null Vehicle to check.
            if (parameters.ContainsKey("vehicleDetails"))
            {
                Vehicle = (VehicleModel)parameters["vehicleDetails"];
            }
            else
            {
                Vehicle = new VehicleModel();
            }
        }
    }
}
