using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System.Threading.Tasks;
using Acr.UserDialogs;
using System;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for the suggestion page; each submission becomes a new public, low-priority, open
    /// incident that is saved through the data client and then stored locally.
    /// </summary>
    public class SuggestionPageViewModel : PrismBaseViewModel
    {
        #region Properties

        IUnityContainer unityContainer;

        private IUnityContainer _unityContainer
        {
            get { return this.unityContainer; }
            set
            {
                if (object.Equals(this.unityContainer, value)) return;
                this.unityContainer = value;
                this.OnPropertyChanged("_unityContainer");
            }
        }

        IDataService dataService;

        private IDataService _dataService
        {
            get { return this.dataService; }
            set
            {
                if (object.Equals(this.dataService, value)) return;
                this.dataService = value;
                this.OnPropertyChanged("_dataService");
            }
        }

        DelegateCommand submitCommand;

        public DelegateCommand SubmitCommand
        {
            get { return this.submitCommand; }
            set
            {
                if (object.Equals(this.submitCommand, value)) return;
                this.submitCommand = value;
                this.OnPropertyChanged("SubmitCommand");
            }
        }

        Incident incident;

        public Incident Incident
        {
            get { return this.incident; }
            set
            {
                if (object.Equals(this.incident, value)) return;
                this.incident = value;
                this.OnPropertyChanged("Incident");
            }
        }

        private string description;
        public string Description { get { return this.description; } set { if (this.description == value) { return; } this.description = value; this.OnPropertyChanged("Description"); } }

        #endregion

        public SuggestionPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            this._unityContainer = unityContainer;
            this._dataService = this._unityContainer.Resolve<IDataService>();

            this.SubmitCommand = new DelegateCommand(OnSubmitCommand);
        }

        private async void OnSubmitCommand()
        {
            try
            {
                // "suggestion ..." counts as empty input, so a description equal to that text is
                // rejected like a blank one.
                if (string.IsNullOrWhiteSpace(this.Description) || this.Description.Equals("suggestion ..."))
                    UserDialogs.Instance.Alert("Please enter a suggestion");
                else
                {
                    UserDialogs.Instance.Loading("Submitting...");
                    // Navigation to the home page happens only when the save returned an incident,
                    // so on a failure the user stays on this page and can submit again.
                    var synched = await SaveNewIncident();
                    if (synched != null)
                        await this._navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
                    UserDialogs.Instance.HideLoading();
                    // A null result is reported to the user as a lack of connectivity, whatever
                    // actually caused it.
                    if (synched != null)
                    {
                        UserDialogs.Instance.Toast("Successfully submitted");
                        UserDialogs.Instance.Alert("You have successfully submitted the Suggestion", "Suggestion " + synched.RefNo);
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("No internet. Failed to submit report.");
                    }
                }
            }
            finally
            {
                // Runs even when saving or navigation throws, so the loading dialog is always
                // closed; with no catch, the exception still escapes this async void handler.
                UserDialogs.Instance.Loading().Dispose();
            }
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

        }

        /// <summary>
        /// Builds a fresh incident on every call, so a second submit never reuses the one from an
        /// earlier submit.
        /// </summary>
        private async Task<Incident> SaveNewIncident()
        {
            this.Incident = new Incident();
            this.Incident.Title = "Ask the CEO";
            this.Incident.Priority = (int)IncidentPriorities.Low;
            this.Incident.IncidentStatus = (int)IncidentStatuses.Open;
            this.Incident.Description = this.Description;
            this.Incident.ReportedDate = DateTime.Now;
            // The user info is read three times, once for each field.
            this.Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
            this.Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
            this.Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            this.Incident.Visibility = (int)IncidentVisibilities.Public;
            this.Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            // Fixed incident type identifier; every suggestion is filed under this same type.
            this.Incident.IncidentTypeId = "93EAFD5D-291B-47C4-A0A1-79C7EF77B514";
            this.Incident.ReceiveNotifications = true;

            // Locally saved incidents go into the "myReports" settings store.
            var service = new IncidentSettingsServices("myReports");

            //Saving
            this.Incident = await QueryAndComplaintsModule.DataClient.SaveIncidentAsync(this.Incident, true);

            //Insert into database
            await service.InsertSetting(this.Incident,false);

            // The value returned by the save call, which may be null.
            return this.Incident;
        }

    }
}
