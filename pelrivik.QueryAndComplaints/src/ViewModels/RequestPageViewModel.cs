using System;
using System.Collections;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Controls;
using Prism.Commands;
using Prism.Navigation;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.QueryAndComplaints.Views;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Settings;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using pelrivik.XamUtils.Reposiory.Model;
using Xamarin.Forms;
using pelrivik.XamUtils;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for filling in and submitting a single incident report of one chosen incident
    /// type, optionally with a checklist of items passed in from another page.
    /// </summary>
    public class RequestPageViewModel : PrismBaseViewModel
    {
        private IDataService dataService;
        private IUnityContainer unityContainer;
        private DelegateCommand submitCommand;
        private Incident incident;
        private bool hasNoItems, isLoading;
        private IncidentType incidentType;

        private List<IEnumerable<string>> extraData;
        private List<CheckItem> checkItemList;

        public IDataService _dataService
        {
            get { return dataService; }
            set
            {
                if (Equals(dataService, value))
                    return;
                dataService = value;
                OnPropertyChanged();
            }
        }

        public IUnityContainer _unityContainer
        {
            get { return unityContainer; }
            set
            {
                if (Equals(unityContainer, value))
                    return;
                unityContainer = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand SubmitCommand
        {
            get { return submitCommand; }
            set
            {
                if (Equals(submitCommand, value))
                    return;
                submitCommand = value;
                OnPropertyChanged();
            }
        }

        public Incident Incident
        {
            get { return incident; }
            set
            {
                if (Equals(incident, value))
                    return;
                incident = value;
                OnPropertyChanged();
            }
        }

        public bool HasNoItems
        {
            get { return hasNoItems; }
            set
            {
                if (hasNoItems == value)
                    return;
                hasNoItems = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (isLoading == value)
                    return;
                isLoading = value;
                OnPropertyChanged();
            }
        }

        public IncidentType IncidentType
        {
            get { return incidentType; }
            set
            {
                if (Equals(incidentType, value))
                    return;
                incidentType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the raw groups passed in as "ExtraData"; CheckItemList is the flattened form the
        /// view binds to.
        /// </summary>
        private List<IEnumerable<string>> ExtraData
        {
            get { return extraData; }
            set
            {
                if (Equals(extraData, value))
                    return;
                extraData = value;
                OnPropertyChanged();
            }
        }

        public List<CheckItem> CheckItemList
        {
            get { return checkItemList; }
            set
            {
                if (Equals(checkItemList, value))
                    return;
                checkItemList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created once from CheckItemList on the first navigation that carries extra data; later
        /// navigations keep the first instance.
        /// </summary>
        public SelectableListView<CheckItem> multiPage;

        /// <summary>
        /// The data service is resolved from the container rather than injected, so IDataService
        /// must be registered before this page is built.
        /// </summary>
        public RequestPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {
            _unityContainer = unityContainer;

            SubmitCommand = new DelegateCommand(OnSubmitCommand);

            _dataService = unityContainer.Resolve<IDataService>();

            Incident = new Incident();
        }

        /// <summary>
        /// Validation failure returns without navigating; the finally block hides the loading
        /// dialog on every path, including that one.
        /// </summary>
        private async void OnSubmitCommand()
        {
            UserDialogs.Instance.ShowLoading("Submiting...");
            try
            {
                if (ValidateNewIncident())
                {
                    // A null result is treated as "no internet"; the user stays on this page in
                    // that case, so the entered report can be submitted again.
                    var synched = await SaveNewIncident();
                    if (synched != null)
                        await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");

                    // Loading is hidden before the toast so the toast is not covered; the finally
                    // block hiding it again is harmless.
                    UserDialogs.Instance.HideLoading();
                    if (synched != null)
                    {
                        UserDialogs.Instance.Toast("Successfully submitted");
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("No internet. Failed to submit report.");
                    }
                }
            }
            catch (System.Exception)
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
        /// Fills server-required fields from the selected type and the stored user, saves, then
        /// records the saved incident under "myReports" locally.
        /// </summary>
        private async Task<Incident> SaveNewIncident()
        {
            // IncidentType must be loaded by GetIncidentTypes before submitting, otherwise this
            // throws and the catch shows the save error.
            Incident.Title = IncidentType.Name;
            Incident.Priority = (int)IncidentPriorities.Medium;
            Incident.IncidentStatus = (int)IncidentStatuses.Open;
            Incident.ReportedDate = DateTime.Now;
            Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
            Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
            Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            Incident.Visibility = (int)IncidentVisibilities.Private;
            Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            Incident.IncidentTypeId = IncidentType.Id.ToString();
            Incident.ReceiveNotifications = true;
            // The items checked on the checklist go with the request as its additional details.
            if (multiPage != null)
            {
                var checkedItems = new AdditinalInfo { Title = "Check all that apply" };
                checkedItems.Fields.AddRange(multiPage.Selection.Select(e => new FieldItem { FieldName = e.Name, Value = true }));
                Incident.AddtionalJsonInfo = Newtonsoft.Json.JsonConvert.SerializeObject(new ItemsModel { Items = { checkedItems } });
            }
            var service = new IncidentSettingsServices("myReports");
            // Incident is replaced by the returned object when there is one, so the local setting
            // below stores whatever the server client returned; a null result keeps the entry.
            var saved = await QueryAndComplaintsModule.DataClient.SaveIncidentAsync(
                    Incident,
                    true
                );
            if (saved == null)
                return null;
            Incident = saved;


            await service.InsertSetting(Incident);

            return Incident;
        }

        /// <summary>
        /// Runs fire-and-forget from navigation, so Title and IncidentType arrive after the page is
        /// shown. A missing type id falls back to a fixed default type.
        /// </summary>
        public async void GetIncidentTypes(Guid? RequestIncidentTypeId)
        {
            if (!RequestIncidentTypeId.HasValue)
                RequestIncidentTypeId = Guid.Parse("42a074b6-f7ba-4c5d-b028-afa97e817c14");
            try
            {
                IsLoading = true;
                var result = await _dataService.GetAllIncidentTypesAsync();
                // SingleOrDefault throws if two types share this id; no match leaves IncidentType
                // null and the next line throws into the catch.
                var res = result.SingleOrDefault(e => e.Id == RequestIncidentTypeId);

                IncidentType = res;

                Title = IncidentType.Name;

            }
            catch (System.Exception er)
            {
                System.Diagnostics.Debug.WriteLine(er.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private bool ValidateNewIncident()
        {
            // Only types marked as requiring a description are checked; the literal "Description"
            // is rejected as unchanged placeholder text.
            if (IncidentType.DescriptionField == (int)IncidentFieldRequirements.Mandatory)
            {
                if (string.IsNullOrWhiteSpace(Incident.Description) || Incident.Description.Equals("Description"))
                {
                    UserDialogs.Instance.Alert("A description must be provided.", "Notice", "Ok");
                    return false;
                }
            }
            return true;
        }


        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            // Throws if "RequestIncidentTypeId" is absent or not a GUID string, so every caller
            // must pass it.
            var RequestIncidentTypeId = Guid.Parse((string)parameters["RequestIncidentTypeId"]);

            GetIncidentTypes(RequestIncidentTypeId);

            // The checklist is built only when arriving from LibraryListPage with ExtraData; the
            // title set here can be overwritten when the async type load finishes.
            if (parameters.ContainsKey("FromPage"))
                if ((string)parameters["FromPage"] == "LibraryListPage")
                    if (parameters.ContainsKey("ExtraData"))
                    {
                        ExtraData = (List<IEnumerable<string>>)parameters["ExtraData"];
                        CheckItemList = new List<CheckItem>();
                        foreach (var item in ExtraData)
                        {
                            foreach (var subItem in item)
                            {
                                CheckItemList.Add(new CheckItem()
                                {
                                    Name = subItem
                                });
                            }
                        }
                        Title = "Check all that apply";

                        if (multiPage == null)

                            multiPage = new SelectableListView<CheckItem>(CheckItemList);
                    }

        }
    }
}
