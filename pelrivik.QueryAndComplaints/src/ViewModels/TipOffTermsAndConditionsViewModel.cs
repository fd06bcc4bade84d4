using System;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using Prism.Commands;
using Acr.UserDialogs;
using pelrivik.XamUtils.Helpers;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Extensions;
using FormsToolkit;
using System.Threading.Tasks;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Terms page shown in two modes: before a tip-off is submitted (an Incident arrives as a
    /// navigation parameter) or as the first-run intro terms, which lead to the user profile.
    /// </summary>
    public class TipOffTermsAndConditionsViewModel : PrismBaseViewModel
    {
        private IDataService dataService;
        private IUnityContainer unityContainer;
        private DelegateCommand agreeCommand;
        private Incident incident;
        private IncidentType incidentType;
        private string url;

        public IDataService _dataService
        {
            get
            {
                return dataService;
            }
            set
            {
                if (object.Equals(dataService, value))
                    return;

                dataService = value;
                OnPropertyChanged();
            }
        }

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

        public DelegateCommand AgreeCommand
        {
            get
            {
                return agreeCommand;
            }
            set
            {
                if (object.Equals(agreeCommand, value))
                    return;

                agreeCommand = value;
                OnPropertyChanged();
            }
        }

        public Incident Incident
        {
            get
            {
                return incident;
            }
            set
            {
                if (object.Equals(incident, value))
                    return;

                incident = value;
                OnPropertyChanged();
            }
        }

        public IncidentType IncidentType
        {
            get
            {
                return incidentType;
            }
            set
            {
                if (object.Equals(incidentType, value))
                    return;

                incidentType = value;
                OnPropertyChanged();
            }
        }

        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                if (string.Equals(url, value, StringComparison.Ordinal))
                    return;

                url = value;
                OnPropertyChanged();
            }
        }

        // constructor
        public TipOffTermsAndConditionsViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            AgreeCommand = new DelegateCommand(OnAcceptCommand);
        }

        /// <summary>
        /// With an Incident set, agreeing submits it; otherwise the intro flow continues and the
        /// "viewedIntroPages" flag is stored only after navigation has been awaited.
        /// </summary>
        async void OnAcceptCommand()
        {
            if (Incident != null)
            {
                OnSubmmitCommand();
            }
            else
            {
                await _navigationService.NavigateAsync(new Uri("/Navigation/ProfilePage", UriKind.Absolute));
                LocalSettingsHelper.Set("viewedIntroPages", true);
            }
        }

        /// <summary>
        /// The loading dialog is hidden after navigation home, in the catch and again in finally,
        /// so every path ends with it dismissed.
        /// </summary>
        async void OnSubmmitCommand()
        {
            UserDialogs.Instance.ShowLoading("Submitting report...");
            try
            {
                var synchedIncident = await SaveNewIncident();
                await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
                UserDialogs.Instance.HideLoading();

                // An empty Description on the returned incident is treated as a failed save, so
                // only a non-empty one gets the success alert and the picker subscription removal.
                if (!string.IsNullOrWhiteSpace(synchedIncident.Description))
                {
                    UserDialogs.Instance.Toast("Successfully submitted");
                    MessagingService.Current.Unsubscribe<int>("pickerSelectedIndex");
                    UserDialogs.Instance.Alert("You have successfully submitted the Tip-Off", $"Tip-Off {synchedIncident.RefNo}");
                }
                else
                {
                    UserDialogs.Instance.Toast("Sorry an error occured.");
                }
            }
            catch (Exception)
            {

                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError("An error occured whilst trying to save the report. Failed to save.", 2000);
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// When the incident names a facility, its location and address replace whatever the
        /// incident held before saving; with an empty FacilityId the incident's own values are
        /// sent.
        /// </summary>
        async Task<Incident> SaveNewIncident()
        {
            if (Incident.FacilityId.ToGuid() != Guid.Empty)
            {
                var facility = await QueryAndComplaintsModule.DataClient.GetFacilityAsync(Incident.FacilityId.ToGuid());
                Incident.Latitude = facility.Latitude;
                Incident.Longitude = facility.Longitude;
                Incident.Address = facility.Address;
            }

            var result = await _dataService.SaveTipOffAsync(Incident);

            return result;
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // The Url must follow the mode: submission terms when incident details were passed,
            // general terms otherwise.
            if (parameters.ContainsKey("incidentDetails"))
            {
                Incident = (Incident)parameters["incidentDetails"];
                Url = _dataService.GetSubmitionTermsAndConditions();
            }
            else
            {
                Url = _dataService.GetTermsAndConditions();
            }
        }
    }
}
