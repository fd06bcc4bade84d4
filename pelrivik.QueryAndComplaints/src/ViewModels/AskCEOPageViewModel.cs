/*
 * Backs a page where the signed-in user sends a message, optionally with a photo, that is filed as
 * an incident titled "Ask the CEO". Each navigation to the page sets a default media placeholder
 * and picks up an audio path if one is passed. It also rebuilds the media menu and fetches the one
 * incident type the message is filed under, whose name becomes the page title. ImageCommand shows
 * that menu and runs the chosen picker, which sets MediaPath and the preview Image. SubmitCommand
 * checks the text, then SaveNewIncident builds the incident from the bound fields, saves it
 * through the module's data client and records it locally before the user is sent to the home
 * page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Practices.Unity;
using Prism.Navigation;
using Prism.Commands;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.QueryAndComplaints.Services;
using Acr.UserDialogs;
using pelrivik.Statics;
using pelrivik.XamUtils.Helpers;
using FormsToolkit;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class AskCEOPageViewModel : PrismBaseViewModel
    {
        private string _description;
        private bool _anonymousReport;
        private Incident _incident;
        private IncidentType _incidentType;
        private string _mediaPath;
        private IDataService _dataServiceValue;
        private IUnityContainer _unityContainerValue;
        private DelegateCommand _submitCommand;
        private DelegateCommand _imageCommand;
        private Xamarin.Forms.Image _image;
        /// <summary>
        /// Maps each label shown in the media action sheet to the picker it runs;
        /// FilterIncidentFileType rebuilds it on every navigation to the page.
        /// </summary>
        private Dictionary<string, Action> _incidentFileType;

        /// <summary>
        /// Bound to the message text; SubmitCEOComment refuses to save when it is blank or equals
        /// "message ...".
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value))
                {
                    return;
                }
                _description = value;
                OnPropertyChanged("Description");
            }
        }


        public bool AnonymousReport
        {
            get { return _anonymousReport; }
            set
            {
                if (_anonymousReport == value)
                {
                    return;
                }
                _anonymousReport = value;
                OnPropertyChanged("AnonymousReport");
            }
        }

        public Incident Incident
        {
            get { return _incident; }
            set
            {
                if (Equals(_incident, value))
                {
                    return;
                }
                _incident = value;
                OnPropertyChanged("Incident");
            }
        }

        public IncidentType IncidentType
        {
            get { return _incidentType; }
            set
            {
                if (Equals(_incidentType, value))
                {
                    return;
                }
                _incidentType = value;
                OnPropertyChanged("IncidentType");
            }
        }

        /// <summary>
        /// Path of the attachment sent with the incident; it is set to "photoOrvideo.png" on
        /// navigation while empty, and SaveNewIncident converts whatever it holds to Base64.
        /// </summary>
        public string MediaPath
        {
            get { return _mediaPath; }
            set
            {
                if (string.Equals(_mediaPath, value))
                {
                    return;
                }
                _mediaPath = value;
                OnPropertyChanged("MediaPath");
            }
        }

        /// <summary>
        /// Private properties with change notification, set once in the constructor; the data
        /// service is resolved from the container rather than passed in.
        /// </summary>
        private IDataService _dataService
        {
            get { return _dataServiceValue; }
            set
            {
                if (Equals(_dataServiceValue, value))
                {
                    return;
                }
                _dataServiceValue = value;
                OnPropertyChanged("_dataService");
            }
        }

        private IUnityContainer _unityContainer
        {
            get { return _unityContainerValue; }
            set
            {
                if (Equals(_unityContainerValue, value))
                {
                    return;
                }
                _unityContainerValue = value;
                OnPropertyChanged("_unityContainer");
            }
        }

        public DelegateCommand SubmitCommand
        {
            get { return _submitCommand; }
            set
            {
                if (Equals(_submitCommand, value))
                {
                    return;
                }
                _submitCommand = value;
                OnPropertyChanged("SubmitCommand");
            }
        }

        public DelegateCommand ImageCommand
        {
            get { return _imageCommand; }
            set
            {
                if (Equals(_imageCommand, value))
                {
                    return;
                }
                _imageCommand = value;
                OnPropertyChanged("ImageCommand");
            }
        }

        public Xamarin.Forms.Image Image
        {
            get { return _image; }
            set
            {
                if (Equals(_image, value))
                {
                    return;
                }
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        public Dictionary<string, Action> incidentFileType
        {
            get { return _incidentFileType; }
            set
            {
                if (Equals(_incidentFileType, value))
                {
                    return;
                }
                _incidentFileType = value;
                OnPropertyChanged("incidentFileType");
            }
        }

        /// <summary>
        /// The data service must resolve here because GetIncidentTypes uses it on every navigation,
        /// and Image must exist before OnNavigatingTo sets its Source.
        /// </summary>
        public AskCEOPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            SubmitCommand = new DelegateCommand(SubmitCEOComment);
            Image = new Xamarin.Forms.Image();
            ImageCommand = new DelegateCommand(OnImageCommand);
        }

        /// <summary>
        /// Runs from SubmitCommand as async void, so this try/catch is what keeps a failed save or
        /// navigation from escaping; it reports the error and shows the same no-internet toast as a
        /// null result.
        /// </summary>
        async void SubmitCEOComment()
        {
            try
            {
                // Whitespace-only text and the exact text "message ..." both count as empty: the
                // user gets an alert and nothing is saved.
                if (string.IsNullOrWhiteSpace(Description) || Description.Equals("message ..."))
                {
                    UserDialogs.Instance.Alert("Please enter a message");
                }
                else
                {
                    UserDialogs.Instance.Loading("Submitting...");
                    // Navigation to the home page happens only when the save worked, so on a
                    // failure the user stays on this page. The loading dialog stays open until
                    // that navigation finishes.
                    var synched = await SaveNewIncident();
                    if (synched != null)
                        await _navigationService.NavigateAsync($"/AppMasterDetailPage/Navigation/HomePage");
                    UserDialogs.Instance.HideLoading();

                    // The reference number shown comes from the incident returned by the save, not
                    // the one built locally.
                    if (synched != null)
                    {
                        UserDialogs.Instance.Toast("Successfully submitted");
                        UserDialogs.Instance.Alert("You have successfully submitted the message", $"Message {synched.RefNo}");
                    }
                    else
                    {
                        UserDialogs.Instance.Toast("No internet. Failed to submit report.");
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                UserDialogs.Instance.Toast("No internet. Failed to submit report.");
            }
            finally
            {
                // Runs on every path, including the alert-only and exception paths, so no loading
                // dialog is left on screen.
                UserDialogs.Instance.Loading().Dispose();
            }
        }


        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // The placeholder is set only while MediaPath is empty, so coming back to the page
            // keeps a photo chosen earlier.
            if (string.IsNullOrEmpty(MediaPath)) {
                MediaPath = "photoOrvideo.png";
                Image.Source = "photoOrvideo.png";
            }
            // Presence is tested with the "AudioArray" key but the path is read from "AudioPath",
            // so a caller passing audio needs to supply both keys.
            if (parameters.ContainsKey("AudioArray"))
            {
                MediaPath = parameters["AudioPath"].ToString();
                Image.Source = "Placeholder_Audio_recorded.png";
            }

            // Both run on every navigation; GetIncidentTypes is async void and not awaited, so
            // IncidentType may still be null right after this method returns.
            FilterIncidentFileType();
            GetIncidentTypes();
        }

        /// <summary>
        /// Only "Add Photo" is registered, so the action sheet offers a single choice.
        /// </summary>
        public void FilterIncidentFileType()
        {
            incidentFileType = new Dictionary<string, Action>();

            incidentFileType.Add("Add Photo", OnAddPhoto);
        }

        private async void OnImageCommand()
        {
            // The sheet lists the dictionary keys; cancelling, or any result that is not a key,
            // runs nothing.
            string action = await UserDialogs.Instance.ActionSheetAsync("Media", "Cancel", null, null, incidentFileType.Keys.ToArray());
            if (incidentFileType.Keys.Contains(action))
                incidentFileType[action]();
        }

        /// <summary>
        /// Navigates to the audio recorder page; the only parameter passed is "Subscriber", set to
        /// "ReportIncidentPageViewModel".
        /// </summary>
        public async void OnAddAudio()
        {
            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("Subscriber", "ReportIncidentPageViewModel");
            await _navigationService.NavigateAsync("AudioRecorderPage", navparams);
        }

        /// <summary>
        /// When a video is chosen, MediaPath takes its file path and the preview shows the fixed
        /// "videoUploaded.png" icon; a cancelled choice leaves both unchanged.
        /// </summary>
        public async void OnAddVideo()
        {
            VideoService video = new VideoService();
            var file = await video.ChooseOrTakeVideoAysnc();

            if (file != null)
            {
                var path = file.Path;

                string imgThumbPath = path.Replace(".mp4", "thumbnail.png");
                MediaPath = file.Path;
                Image.Source = "videoUploaded.png";
            }
        }

        /// <summary>
        /// The chosen photo's path becomes the attachment and is also shown as the preview; a null
        /// file from a cancelled choice keeps the previous selection.
        /// </summary>
        public async void OnAddPhoto()
        {
            PhotoService photo = new PhotoService();
            if (photo != null)
            {
                var file = await photo.ChooseOrTakePhotoAsync();
                if (file != null)
                {
                    MediaPath = file.Path;
                    Image.Source = MediaPath;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Loads all incident types and keeps the single one whose Id equals the fixed Guid, then
        /// uses its Name as the page title.
        /// </summary>
        public async void GetIncidentTypes()
        {
            try
            {
                var result = await _dataService.GetAllIncidentTypesAsync();
                // SingleOrDefault returns null when no type matches and throws when more than one
                // does; a null match is stored in IncidentType and then throws on the Name read,
                // and either error lands in the catch.
                var res = result.SingleOrDefault(e => e.Id == Guid.Parse("7C74C751-EEE0-4F92-835F-C29836396966"));
                IncidentType = res;
                Title = IncidentType.Name;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Requires IncidentType to be set, since its Id is read; a failure in the save or the
        /// settings write throws back to SubmitCEOComment's catch.
        /// </summary>
        async Task<Incident> SaveNewIncident()
        {
            Incident = new Incident();
            Incident.Title = "Ask the CEO";
            Incident.Priority = (int)IncidentPriorities.Medium;
            Incident.IncidentStatus = (int)IncidentStatuses.Open;
            Incident.Description = Description;
            Incident.ReportedDate = DateTime.Now;
            // Name and ids come from the stored user info even when AnonymousReport is true; the
            // flag is sent alongside them.
            Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
            Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
            Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            Incident.Visibility = (int)IncidentVisibilities.Public;
            Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            Incident.AnonymousReport = AnonymousReport;
            Incident.IncidentType = IncidentType;
            Incident.IncidentTypeId = IncidentType.Id.ToString();
            // MediaPath may still be the "photoOrvideo.png" placeholder when no media was picked;
            // whatever it holds is converted.
            Incident.ImageBase64 = IOHelper.ConvertPathToBase64String(MediaPath);
            Incident.ReceiveNotifications = true;

            var service = new IncidentSettingsServices("myReports");
            // The incident returned by the save replaces the local one, so both the caller and the
            // "myReports" settings store written next get the saved version.
            Incident = await QueryAndComplaintsModule.DataClient.SaveIncidentAsync(Incident);
            await service.InsertSetting(Incident);
            return Incident;
        }
    }
}
