/*
 * Drives a page where a signed-in user files a comment or complaint. On navigation it loads
 * incident types from the data service, keeps those with Flags set, and builds a name-keyed
 * picker. The choose command shows those names in an action sheet and stores the chosen type. The
 * submit command requires a chosen type and checks the mandatory fields that type declares. It
 * then builds a new Incident from the form and user settings, saves it through the module's data
 * client, records it locally, and navigates home on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.QueryAndComplaints.Forms.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.XamUtils.Helpers;
using Acr.UserDialogs;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Models;
using System.Threading.Tasks;
using pelrivik.XamUtils.Reposiory.Model;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class CommentOrComplainPageViewModel : PrismBaseViewModel
    {

        #region --- PUBLIC PROPERTIES ---
         
        IncidentType _IncidentType;
        /// <summary>
        /// Holds either the constructor's placeholder or a type chosen from the picker; validation
        /// and saving read its field requirements, labels, name and Id.
        /// </summary>
        public IncidentType IncidentType
        {
            get => _IncidentType;
            set
            {
                // Each setter in this class returns early on an equal value, so bound views are
                // notified only on real changes.
                if (Equals(_IncidentType, value))
                {
                    return;
                }
                _IncidentType = value;
                OnPropertyChanged();
            }
        }

        private bool _IncidentTypeSelected;
        /// <summary>
        /// Stays false until the action sheet yields a known name; submit refuses to proceed while
        /// it is false, so the placeholder type cannot be saved.
        /// </summary>
        public bool IncidentTypeSelected
        {
            get => _IncidentTypeSelected;
            set
            {
                if (_IncidentTypeSelected == value)
                {
                    return;
                }
                _IncidentTypeSelected = value;
                OnPropertyChanged();
            }
        }

        IEnumerable<IncidentType> _incidentTypes;
        /// <summary>
        /// Filtered list from the latest load; it is rewritten on every load, unlike the picker.
        /// </summary>
        public IEnumerable<IncidentType> incidentTypes
        {
            get => _incidentTypes;
            set
            {
                if (Equals(_incidentTypes, value))
                {
                    return;
                }
                _incidentTypes = value;
                OnPropertyChanged();
            }
        }

        string _MediaPath;
        /// <summary>
        /// Path of a media file that is converted to Base64 on save; it is compared ordinally, so a
        /// change in letter case counts as a change.
        /// </summary>
        public string MediaPath
        {
            get => _MediaPath;
            set
            {
                if (string.Equals(_MediaPath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _MediaPath = value;
                OnPropertyChanged();
            }
        }
         
        #endregion

        #region --- PRIVATE PROPERTIES ---
         
        IDataService __dataService;
        IDataService _dataService
        {
            get => __dataService;
            set
            {
                if (Equals(__dataService, value))
                {
                    return;
                }
                __dataService = value;
                OnPropertyChanged();
            }
        }

        IUnityContainer __unityContainer;
        IUnityContainer _unityContainer { 
            get => __unityContainer;
            set
            {
                if (Equals(__unityContainer, value))
                {
                    return;
                }
                __unityContainer = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _SubmitCommand;
        public DelegateCommand SubmitCommand
        {
            get => _SubmitCommand;
            set
            {
                if (Equals(_SubmitCommand, value))
                {
                    return;
                }
                _SubmitCommand = value;
                OnPropertyChanged();
            }
        }

        DelegateCommand _ChooseComplainTypeCommand;
        public DelegateCommand ChooseComplainTypeCommand
        {
            get => _ChooseComplainTypeCommand;
            set
            {
                if (Equals(_ChooseComplainTypeCommand, value))
                {
                    return;
                }
                _ChooseComplainTypeCommand = value;
                OnPropertyChanged();
            }
        }

        Dictionary<string, IncidentType> _incidentTypesPicker;
        /// <summary>
        /// Maps type names to types; the names double as action sheet labels, so the key is exactly
        /// what the user sees and taps.
        /// </summary>
        public Dictionary<string, IncidentType> incidentTypesPicker
        {
            get => _incidentTypesPicker;
            set
            {
                if (Equals(_incidentTypesPicker, value))
                {
                    return;
                }
                _incidentTypesPicker = value;
                OnPropertyChanged();
            }
        }

        Incident _Incident;
        /// <summary>
        /// Replaced with a fresh object on each save, then with the copy returned by the data
        /// client.
        /// </summary>
        public Incident Incident
        {
            get => _Incident;
            set
            {
                if (Equals(_Incident, value))
                {
                    return;
                }
                _Incident = value;
                OnPropertyChanged();
            }
        }

        string _Description;
        public string Description
        {
            get => _Description;
            set
            {
                if (string.Equals(_Description, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Description = value;
                OnPropertyChanged();
            }
        }

        private Employee _Employee;
        /// <summary>
        /// Captured once from app settings in the constructor; it supplies the contact email and
        /// mobile number on save.
        /// </summary>
        public Employee Employee
        {
            get => _Employee;
            set
            {
                if (Equals(_Employee, value))
                {
                    return;
                }
                _Employee = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region --- PUBLIC METHODS ---

        public CommentOrComplainPageViewModel(
           INavigationService navigationService,
           IUnityContainer unityContainer
           ) : base(navigationService)
        {
            _unityContainer = unityContainer;
            // Resolved immediately after the container is stored, because GetIncidentTypes depends
            // on it.
            _dataService = _unityContainer.Resolve<IDataService>();

            SubmitCommand = new DelegateCommand(SubmitCommentOrComplain);
            ChooseComplainTypeCommand = new DelegateCommand(OnChooseComplainTypeCommand);

            // Placeholder type that supplies the prompt name and hint text; IncidentTypeSelected
            // is left false, so this placeholder cannot be submitted.
            IncidentType = new IncidentType();
            IncidentType.HintText = "ⓘ Have a complaint or compliment about the DoT, or Have a complaint relating to one of the field agents associated with the DoT, or Wish request information or feedback from the Dot?";
            IncidentType.Name = "Select Complain/Comment Type";
            Employee = SheshaAppSettings.GetUserInfo();

        }
         
        async void OnChooseComplainTypeCommand()
        {
            // Nothing to choose from until the types have loaded.
            if (incidentTypesPicker == null)
                return;

            // Shows every type name plus Cancel; the awaited result is the label that was tapped.
            var action = await UserDialogs.Instance.ActionSheetAsync("Type of Compliment/Comment", "Cancel", null, null, incidentTypesPicker.Keys.ToArray());

            // Cancel, or any label that is not among the keys, leaves the current selection
            // unchanged.
            if (incidentTypesPicker.Keys.Contains(action))
            {
                IncidentType = incidentTypesPicker[action];
                IncidentTypeSelected = true;
            }
        }

        /// <summary>
        /// Returns false at the first unmet mandatory field after an alert naming it, so only one
        /// problem is reported per attempt; fields whose requirement is not Mandatory are never
        /// checked.
        /// </summary>
        public bool ValidateNewIncident()
        {

            // Reads the Description the form writes; SaveNewIncident copies it into a new Incident.
            if (IncidentType.DescriptionField == (int)IncidentFieldRequirements.Mandatory)
            {
                if (string.IsNullOrWhiteSpace(Description))
                {
                    UserDialogs.Instance.Alert("A description must be provided.", "Report Incident", "Ok");
                    return false;
                }
                    
                // Also rejects the literal text "Description", treating it the same as an empty
                // entry.
                if (Description.Equals("Description"))
                {
                    UserDialogs.Instance.Alert("A description must be provided.", "Report Incident", "Ok");
                    return false;
                }
                 
            }

            if (IncidentType.FacilityField == (int)IncidentFieldRequirements.Mandatory)
            {
                // Facility and both text fields are read from the Incident property, whereas the
                // description comes from this view model's Description.
                if (String.IsNullOrEmpty(Incident.FacilityId))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.FacilityFieldLabel}" + " must be specified.", "Report Incident", "Ok");
                    return false;
                }
            }

            if (IncidentType.TextField1 == (int)IncidentFieldRequirements.Mandatory)
            {
                if (string.IsNullOrWhiteSpace(Incident.TextField1Value))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.TextField1Label}" + " must be provided.", "Report Incident", "Ok");
                    return false;
                }
            }

            if (IncidentType.TextField2 == (int)IncidentFieldRequirements.Mandatory)
            {
                if (string.IsNullOrWhiteSpace(Incident.TextField2Value))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.TextField2Label}" + " must be provided.", "Report Incident", "Ok");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the whole submit flow: check that a type is chosen, validate, show a loading
        /// dialog, save, then navigate and report the outcome.
        /// </summary>
        private async void SubmitCommentOrComplain()
        {
            if (IncidentTypeSelected)
            {
                try
                {
                    // A validation failure returns before any loading dialog appears, but the
                    // finally block below still runs.
                    if (!ValidateNewIncident()){ return; }
                    
                    // Loading
                    IProgressDialog loading = UserDialogs.Instance.Loading("Submitting report...", null, null, true);
                    loading.Show();

                    // A null result counts as a failed save, giving no navigation and a
                    // no-internet toast instead of the success alert.
                    Incident synched = await SaveNewIncident();

                    // now pop back to home screen, unless the save failed
                    if (synched != null)
                        await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");
                    // Hidden only after navigation completes, so the dialog covers the page
                    // change.
                    UserDialogs.Instance.HideLoading();

                    if (synched != null)
                    {
                        UserDialogs.Instance.Toast("Successfully submitted", null);
                        // The alert title carries the reference number from the copy returned by
                        // the save.
                        UserDialogs.Instance.Alert("You have successfully submitted the Incident", $"Incident {synched.RefNo}", null);
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("No internet. Failed to submit report.", null);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from validation, saving or navigation lands here and shows a
                    // short error for 2000 ms; nothing is retried.
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.ShowError("An error occured whilst trying to save the report. Failed to save.", 2000);
                    return;
                }
                finally
                {
                    // Runs on every exit path, including the early validation return, and hides
                    // the dialog again.
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Loading(null, null, null, true).Dispose();
                }
            }

            else
            {
                UserDialogs.Instance.Alert("Please select  a compliment type.", null, null);
            }
        }

        /// <summary>
        /// Fetches all types and keeps those whose nullable Flags has a value. It builds the picker
        /// only while it is still null, so later loads refresh incidentTypes but not the picker.
        /// </summary>
        public async void GetIncidentTypes()
        {
            try
            {
                var results = await _dataService.GetAllIncidentTypesAsync();
                results = results.Where(r => r.Flags.HasValue);

                incidentTypes = results;
                if (incidentTypesPicker == null)
                {
                    incidentTypesPicker = new Dictionary<string, IncidentType>();
                    foreach (var incidentType in incidentTypes)
                    {
                        // Dictionary.Add throws on a repeated name; the catch below then reports
                        // it, and the picker keeps only the entries added before it.
                        incidentTypesPicker.Add(incidentType.Name, incidentType);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported to App Center and otherwise swallowed; if the fetch itself
                // fails, the picker stays null and the choose command does nothing.
                Crashes.TrackError(ex);
            }
        }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            // Not awaited, so the page can appear and the choose command can run before the types
            // arrive.
            GetIncidentTypes();
        }

        private async Task<Incident> SaveNewIncident()
        {

            // A fresh object is built on every attempt, so values from an earlier save never carry
            // over.
            Incident = new Incident();
            Incident.Title = IncidentType.Name;
            Incident.Priority = (int)IncidentPriorities.Medium;
            Incident.IncidentStatus = (int)IncidentStatuses.Open;
            Incident.Description = Description;
            // Uses local device time.
            Incident.ReportedDate = DateTime.Now;
            // User details are read from settings again here, while email and mobile come from the
            // Employee captured at construction.
            Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
            Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
            Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            Incident.Visibility = (int)IncidentVisibilities.Public;

            Incident.Email = Employee.Email;
            Incident.MobileNumber = Employee.MobileNumber;
            Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            Incident.IncidentType = IncidentType;
            Incident.IncidentTypeId = IncidentType.Id.ToString();

            // Converts the file at MediaPath to Base64, so the image travels inside the incident
            // itself.
            Incident.ImageBase64 = IOHelper.ConvertPathToBase64String(MediaPath);
            Incident.ReceiveNotifications = true;

            IncidentSettingsServices service = new IncidentSettingsServices("myReports");
            // Incident is overwritten with the client's returned object, and that object is what
            // gets stored under "myReports" and returned to the caller.
            Incident = await QueryAndComplaintsModule.DataClient.SaveIncidentAsync(Incident, true);
            await service.InsertSetting(Incident, false);
            return Incident;
        }

        #endregion
    }
}
