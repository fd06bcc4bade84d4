using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Helpers;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.Statics;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using Plugin.Media.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using IncidentType = pelrivik.SmartService.MobileDTOs.IncidentType;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for the report screen. One Incident instance collects everything the user enters
    /// across visits to this page, including returns from the map page, and it is sent as a whole
    /// on submit.
    /// </summary>
    public class ReportIncidentPageViewModel : PrismBaseViewModel, INavigatedAware
    {
        public ReportIncidentPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            SubmitCommand = new DelegateCommand(OnSubmmitCommand);
            LocationCommand = new DelegateCommand(OnLocationCommand);
            ImageCommand = new DelegateCommand(OnImageCommand);
            Image = new Xamarin.Forms.Image();
            DescriptionPlaceholder = "Description";
        }
    
        private bool _Initialized;
        
        public bool Initialized
        {
            get { return _Initialized; }
            set
            {
                if (_Initialized == value) return;
                _Initialized = value;
                OnPropertyChanged(nameof(Initialized));
            }
        }

        private string _showMedia;
        public string MediaPath
        {
            get { return _showMedia; }
            set
            {
                if (string.Equals(_showMedia, value, StringComparison.Ordinal)) return;
                _showMedia = value;
                OnPropertyChanged(nameof(MediaPath));
            }
        }
        private IncidentType _IncidentType;
        public IncidentType IncidentType
        {
            get { return _IncidentType; }
            set
            {
                if (Equals(_IncidentType, value)) return;
                _IncidentType = value;
                OnPropertyChanged(nameof(IncidentType));
            }
        }
        private SmartService.MobileDTOs.Incident _Incident;
        public SmartService.MobileDTOs.Incident Incident
        {
            get { return _Incident; }
            set
            {
                if (Equals(_Incident, value)) return;
                _Incident = value;
                OnPropertyChanged(nameof(Incident));
            }
        }
        
        private DelegateCommand _SubmitCommand;
        public DelegateCommand SubmitCommand
        {
            get { return _SubmitCommand; }
            set
            {
                if (Equals(_SubmitCommand, value)) return;
                _SubmitCommand = value;
                OnPropertyChanged(nameof(SubmitCommand));
            }
        }

        private DelegateCommand _LocationCommand;

        public DelegateCommand LocationCommand
        {
            get { return _LocationCommand; }
            set
            {
                if (Equals(_LocationCommand, value)) return;
                _LocationCommand = value;
                OnPropertyChanged(nameof(LocationCommand));
            }
        }

        private DelegateCommand _ImageCommand;

        public DelegateCommand ImageCommand
        {
            get { return _ImageCommand; }
            set
            {
                if (Equals(_ImageCommand, value)) return;
                _ImageCommand = value;
                OnPropertyChanged(nameof(ImageCommand));
            }
        }
        private Xamarin.Forms.Image _Image;

        public Xamarin.Forms.Image Image
        {
            get { return _Image; }
            set
            {
                if (Equals(_Image, value)) return;
                _Image = value;
                OnPropertyChanged("Image");
            }
        }

        private bool _ShowAnonymous ;
        public bool ShowAnonymous
        {
            get => _ShowAnonymous;
            set
            {
                if (_ShowAnonymous == value) return;
                _ShowAnonymous = value;
                OnPropertyChanged();
            }
        }
        private string _descriptionplaceholder;

        public string DescriptionPlaceholder
        {
            get => _descriptionplaceholder;
            set
            {
                if (string.Equals(_descriptionplaceholder, value, StringComparison.Ordinal)) return;
                _descriptionplaceholder = value;
                OnPropertyChanged();
            }
        }

        private Dictionary<string, Action> _incidentFileType;
        public Dictionary<string, Action> incidentFileType
        {
            get => _incidentFileType;
            set
            {
                if (Equals(_incidentFileType, value)) return;
                _incidentFileType = value;
                OnPropertyChanged();
            }
        }

        private string _MediaOptionTitle;
        public string MediaOptionTitle
        {
            get => _MediaOptionTitle;
            set
            {
                if (string.Equals(_MediaOptionTitle, value, StringComparison.Ordinal)) return;
                _MediaOptionTitle = value;
                OnPropertyChanged();
            }
        }
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            // Coming back from the audio recorder, the path is read from "AudioPath" and the
            // preview shows the audio placeholder image instead of the recording.
            if (parameters.ContainsKey("AudioArray"))
            {
                MediaPath = parameters["AudioPath"].ToString();
                Image.Source = "Placeholder_Audio_recorded.png";
            }
            FilterIncidentFileType();

            if (!pelrivik.XamUtils.Settings.SheshaAppSettings.IsDeviceRegisterd)
            {
                DependencyService.Get<IPushNotifications>().Register();
            }

            if (Incident == null)
                Incident = new SmartService.MobileDTOs.Incident();

            // Filling MediaPath with the placeholder keeps it non-empty, so SaveNewIncident always
            // has a path to encode.
            if (string.IsNullOrEmpty(MediaPath))
            {
                MediaPath = PlaceholderHelper.ReportIncidentImage();

                Image.Source = PlaceholderHelper.ReportIncidentImage();
            }

            // The type is resolved only on the first visit. Later navigations back to this page
            // keep the chosen type and the values already entered.
            if (IncidentType == null)
            {
                if (parameters.Keys.Contains("fromPage"))
                {
                    if ((string)parameters["fromPage"] == "HomeIconPage_AskCEO")
                    {

                        await GetIncidentType("7C74C751-EEE0-4F92-835F-C29836396966");
                        DescriptionPlaceholder = "Ask CEO";

                    }
                }
                if (parameters.ContainsKey("incidentType"))
                {
                    IncidentType = parameters["incidentType"] as IncidentType;
                }

                if (parameters.ContainsKey("hierarchyIncidentType"))
                {
                    HierarchicalItem hierarchicalItemType = (HierarchicalItem)parameters["hierarchyIncidentType"];
                    IncidentType = await QueryAndComplaintsModule.DataClient.GetIncidentTypeAsync(hierarchicalItemType.Id.ToGuid());
                }

                var userProfile = Helpers.Settings.UserProfile;
                if (IncidentType != null)
                {
                    // For TextField1 values 2 or 3, the account number from the user profile is
                    // prefilled, but only when the profile has one.
                    if (IncidentType.TextField1 == 2 || IncidentType.TextField1 == 3)
                    {
                        if (!string.IsNullOrWhiteSpace(userProfile.MinicipalityAccNo))
                        {
                            //set the value based on settings
                            Incident.TextField1Value = userProfile.MinicipalityAccNo;
                        }
                    }

                    // Anonymous reporting is offered only when the type does not require contact
                    // details.
                    ShowAnonymous = !IncidentType.ContactDetailsRequired;
                }
                else
                {
                    // Without a type the page cannot validate or submit, because the rest of the
                    // class dereferences IncidentType, so the user is sent back.
                    await _navigationService.GoBackAsync();
                }
            }

            CurrentLocation();
        }

        public async Task GetIncidentType(string incidentTypeId)
        {
            try
            {
                var result = await QueryAndComplaintsModule.DataClient.GetAllIncidentTypesAsync();

                // SingleOrDefault throws if the id matches more than one type. No match leaves
                // IncidentType null, and the Title line then throws. Both cases end in the catch
                // below and are only logged.
                var res = result.SingleOrDefault(e => e.Id == Guid.Parse(incidentTypeId));
                IncidentType = res;
                //title
                Title = IncidentType.Name;

                ShowAnonymous = !IncidentType.ContactDetailsRequired;
            }catch(Exception appcenterException)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(appcenterException);
            }
        }

        public void FilterIncidentFileType()
        {
            incidentFileType = new Dictionary<string, Action>();
            incidentFileType.Add("Add Photo", OnAddPhoto);
        }

        private async void OnImageCommand()
        {
            string action = "";
            // With a single option the action sheet is skipped and that option runs directly.
            if (incidentFileType.Keys.Count == 1)
            {
                action = incidentFileType.Keys.ElementAt(0);
            }
            else
            {
                action = await UserDialogs.Instance.ActionSheetAsync("Media", "Cancel", null, null, incidentFileType.Keys.ToArray());
            }


            // Cancel returns a value that is not a key, so nothing is invoked.
            if (incidentFileType.Keys.Contains(action))
                incidentFileType[action].Invoke();
        }
        public async void OnAddAudio()
        {

            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("Subscriber", "ReportIncidentPageViewModel");
            await _navigationService.NavigateAsync("AudioRecorderPage", navparams);
        }
        public async void OnAddVideo()
        {
            VideoService video = new VideoService();
            var file = await video.ChooseOrTakeVideoAysnc();

            if (file != null)
            {
                MediaPath = file.Path;

                Image.Source = "videoUploaded.png";
            }
        }
        public async void OnAddPhoto()
        {
            PhotoService photo = new PhotoService();

            if (photo != null)
            {
                MediaFile file = await photo.ChooseOrTakePhotoAsync();
                if (file != null)
                {
                    MediaPath = file.Path;
                    Image.Source = MediaPath;
                    // Forces a collection after loading the picked photo, to release memory held
                    // from reading it.
                    GC.Collect();
                }
            }
        }

        private async void OnLocationCommand()
        {
            UserDialogs.Instance.ShowLoading("Loading...");
            // The handler runs when MapPage publishes "locationResults". The user's choice is
            // written straight into Incident.
            MessagingService.Current.Subscribe<MapLocationResults>("locationResults", (e, results) =>
             {
                 // A missing address is stored as "Unknown road". The label keeps its old text
                 // when the address is blank.
                 Incident.Address = results.Address ?? "Unknown road";
                 Incident.Latitude = results.Latitude;
                 Incident.Longitude = results.Longitude;

                 IncidentType.LocationFieldLabel = string.IsNullOrWhiteSpace(results.Address) ? IncidentType?.LocationFieldLabel : results.Address;
             });
            await _navigationService.NavigateAsync("MapPage");
            UserDialogs.Instance.HideLoading();
        }

        private async void OnSubmmitCommand()
        {
            if (ValidateNewIncident())
            {
                try
                {
                    var prog = UserDialogs.Instance.Loading("Submitting report...");

                    prog.Show();

                    // This flag is never changed, so the location-type check runs on every submit.
                    var resultOfValidation = false;

                    if (resultOfValidation == false)
                    {
                        var checktType = await QueryAndComplaintsModule.IncidentTypeRepository.ReportLocationTypeValidation(IncidentType.Id);
                        // Only an explicit failure stops submission. A null Result lets the report
                        // go through.
                        if (checktType.Result?.IsSuccess == false)
                        {
                            UserDialogs.Instance.Alert("Sorry, this app can only be used to report incidents for the Specific location and your incident falls outside.");

                            prog.Dispose();
                            return;
                        }
                    }
                    var incidentToReport = await SaveNewIncident();

                    // After a save the navigation stack is reset to the home page before the result
                    // is shown, so the alert appears over the home page; after a failure the user
                    // stays on this page with the report.
                    if (incidentToReport != null)
                        await _navigationService.NavigateAsync("/AppMasterDetailPage/Navigation/HomePage");

                    UserDialogs.Instance.HideLoading();

                    // A null result is reported to the user as a connectivity failure.
                    if (incidentToReport != null)
                    {
                        UserDialogs.Instance.Toast("Successfully submitted");

                        UserDialogs.Instance.Alert("You have successfully submitted the Incident", $"Incident {incidentToReport.RefNo}");
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("No internet. Failed to submit report.");
                    }
                }
                catch (Exception generalException)
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.ShowError("An error occured whilst trying to save the report. Failed to save.");
                }
                finally
                {
                    UserDialogs.Instance.HideLoading();
                    // Runs on every path, including the early return for an outside location, so
                    // no loading dialog is left on screen.
                    UserDialogs.Instance.Loading().Dispose();
                }
            }
        }

        /// <summary>
        /// Fills the server-side fields from the type, the user info and the media, saves the
        /// incident remotely, then records it locally for tracking. Relies on IncidentType and
        /// MediaPath being set.
        /// </summary>
        private async Task<SmartService.MobileDTOs.Incident> SaveNewIncident()
        {
            Incident.Title = IncidentType.Name;
            Incident.Priority = (int)IncidentPriorities.Medium;
            Incident.IncidentStatus = (int)IncidentStatuses.Open;
            // A selected facility overrides any picked or detected location: its coordinates and
            // address are what get submitted.
            if(Incident.FacilityId.ToGuid() != 	Guid.Empty)
            {
                var facility = await QueryAndComplaintsModule.DataClient.GetFacilityAsync(Incident.FacilityId.ToGuid());

                Incident.Latitude = facility.Latitude;
                Incident.Longitude = facility.Longitude;
                Incident.Address = facility.Address;
            }
            Incident.ReportedDate = DateTime.Now;
            Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
            Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
            Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            Incident.Visibility = (int)IncidentVisibilities.Public;
            Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            Incident.IncidentTypeId = IncidentType.Id.ToString();
            // Only a path whose extension contains "mp4" is sent as video. Every other path is
            // sent as an image, including the placeholder set on navigation.
            if (Path.GetExtension(MediaPath).ToLower().Contains("mp4"))
                Incident.VideoBase64 = IOHelper.ConvertPathToBase64String(MediaPath);
            else
                Incident.ImageBase64 = IOHelper.ConvertPathToBase64String(MediaPath);
            Incident.ReceiveNotifications = true;
            var service = new IncidentSettingsServices("myReports");
            // Incident is replaced by the object the server returns, and only that returned object
            // is stored under "myReports". If the save throws or is refused, nothing is stored
            // locally and the entry is kept.
            var saved = await QueryAndComplaintsModule.DataClient.SaveIncidentAsync(Incident, true);
            if (saved == null)
                return null;
            Incident = saved;
            await service.InsertSetting(Incident, false);
            return Incident;
        }

        /// <summary>
        /// Checks the fields the type marks with value 3, in order. The first empty one shows an
        /// alert and returns false, so the user sees only one problem at a time.
        /// </summary>
        public bool ValidateNewIncident()
        {
            // Validate Location
            if (IncidentType.LocationField == 3)
            {
                // A latitude of 0 counts as no location.
                if (Incident.Latitude == null || Incident.Latitude == 0)
                {
                    UserDialogs.Instance.Alert("The location of the incident must be specified.", "Report Incident");
                    return false;
                }
            }

            //Validate Description
            if (IncidentType.DescriptionField == 3)
            {
                if (string.IsNullOrWhiteSpace(Incident.Description))
                {
                    UserDialogs.Instance.Alert("A description must be provided.", "Report Incident");
                    return false;
                }
                else if (Incident.Description.Equals("Description"))
                {
                    UserDialogs.Instance.Alert("A description must be provided.", "Report Incident");

                    return false;
                }
            }

            //Validate Facility Field
            if (IncidentType.FacilityField == 3)
            {
                if (string.IsNullOrEmpty(Incident.FacilityId))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.FacilityFieldLabel} must be specified.", "Report Incident");
                    return false;
                }
            }

            //Validate Textfield 1
            if (IncidentType.TextField1 == 3)
            {
                if (string.IsNullOrWhiteSpace(Incident.TextField1Value))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.TextField1Label} must be provided.", "Report Incident");
                    return false;
                }
            }

            //Validate Textfield 2
            if (IncidentType.TextField2 == 3)
            {
                if (string.IsNullOrWhiteSpace(Incident.TextField2Value))
                {
                    UserDialogs.Instance.Alert($"{IncidentType.TextField2Label} must be provided.", "Report Incident");
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Fills the address from the stored user location through reverse geocoding. Without a
        /// connection the page is left, because the report cannot be submitted offline.
        /// </summary>
        private async void CurrentLocation()
        {

            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    var geo = new Geocoder();
                    var addresses = await geo.GetAddressesForPositionAsync(SheshaAppSettings.UserLocation);

                    if (addresses.Any())
                    {
                        var addr = addresses.ToList().First();

                        // Initialized makes the device location fill the address only once.
                        // Without it, coming back from MapPage would overwrite the location the
                        // user picked on the map.
                        if (!string.IsNullOrEmpty(addr) && !Initialized)
                        {
                            Incident.Address = addr.ToString();
                            Incident.Latitude = SheshaAppSettings.UserLocation.Latitude;
                            Incident.Longitude = SheshaAppSettings.UserLocation.Longitude;
                            IncidentType.LocationFieldLabel = addr.ToString();
                            MessagingService.Current.SendMessage<string>("locationAddress", addr ?? "Address");
                            Initialized = true;
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.ShowError("Please connect to internet", 2000);
                    await _navigationService.GoBackAsync();
                }
            }
            catch (Exception)
            {

            }
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {

        }
    }
}
