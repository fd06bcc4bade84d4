using Acr.UserDialogs;
using FormsToolkit;
using TK.CustomMap.Api;
using TK.CustomMap.Api.Google;
using TK.CustomMap.Api.OSM;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Helpers;
using Image = Xamarin.Forms.Image;
using Plugin.Media.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using pelrivik.Statics;
using pelrivik.XamUtils.Reposiory.Model;
using pelrivik.XamUtils.Settings;
using Rg.Plugins.Popup.Extensions;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for the tip-off screen. Every property setter returns early when the new value
    /// equals the old one, so PropertyChanged is raised only on a real change. For lists and
    /// models, Equals compares references, so changing items inside the same list raises nothing.
    /// </summary>
    public class SubmitTipOffPageViewModel : PrismBaseViewModel
    {
        #region Properties

        bool showSuspectAge;

        public bool ShowSuspectAge
        {
            get { return showSuspectAge; }
            set
            {
                if (showSuspectAge == value)
                    return;

                showSuspectAge = value;
                OnPropertyChanged(nameof(ShowSuspectAge));
            }
        }
        bool showSuspectsName;

        public bool ShowSuspectsName
        {
            get { return showSuspectsName; }
            set
            {
                if (showSuspectsName == value)
                    return;

                showSuspectsName = value;
                OnPropertyChanged(nameof(ShowSuspectsName));
            }
        }
        bool showVictimsName;

        public bool ShowVictimsName
        {
            get { return showVictimsName; }
            set
            {
                if (showVictimsName == value)
                    return;

                showVictimsName = value;
                OnPropertyChanged(nameof(ShowVictimsName));
            }
        }
        bool showVictimOrSuspectRel;

        public bool ShowVictimOrSuspectRel
        {
            get { return showVictimOrSuspectRel; }
            set
            {
                if (showVictimOrSuspectRel == value)
                    return;

                showVictimOrSuspectRel = value;
                OnPropertyChanged(nameof(ShowVictimOrSuspectRel));
            }
        }

        bool isSexualAbuse;
        public bool IsSexualAbuse
        {
            get { return isSexualAbuse; }
            set
            {
                if (isSexualAbuse == value)
                    return;

                isSexualAbuse = value;
                OnPropertyChanged(nameof(IsSexualAbuse));
            }
        }
        bool isDrugAbuse;
        public bool IsDrugAbuse
        {
            get { return isDrugAbuse; }
            set
            {
                if (isDrugAbuse == value)
                    return;

                isDrugAbuse = value;
                OnPropertyChanged(nameof(IsDrugAbuse));
            }
        }
        bool isFraud;
        public bool IsFraud
        {
            get { return isFraud; }
            set
            {
                if (isFraud == value)
                    return;

                isFraud = value;
                OnPropertyChanged(nameof(IsFraud));
            }
        }
        bool isOther;
        public bool IsOther
        {
            get { return isOther; }
            set
            {
                if (isOther == value)
                    return;

                isOther = value;
                OnPropertyChanged(nameof(IsOther));
            }
        }
        bool isCorruption;
        public bool IsCorruption
        {
            get { return isCorruption; }
            set
            {
                if (isCorruption == value)
                    return;

                isCorruption = value;
                OnPropertyChanged(nameof(IsCorruption));
            }
        }
        bool isHumanTraficking;
        public bool IsHumanTraficking
        {
            get { return isHumanTraficking; }
            set
            {
                if (isHumanTraficking == value)
                    return;

                isHumanTraficking = value;
                OnPropertyChanged(nameof(IsHumanTraficking));
            }
        }
        bool isMurder;
        public bool IsMurder
        {
            get { return isMurder; }
            set
            {
                if (isMurder == value)
                    return;

                isMurder = value;
                OnPropertyChanged(nameof(IsMurder));
            }
        }
        bool isPossessionOfUnlicensedFirearm;
        public bool IsPossessionOfUnlicensedFirearm
        {
            get { return isPossessionOfUnlicensedFirearm; }
            set
            {
                if (isPossessionOfUnlicensedFirearm == value)
                    return;

                isPossessionOfUnlicensedFirearm = value;
                OnPropertyChanged(nameof(IsPossessionOfUnlicensedFirearm));
            }
        }
        bool isTheft;
        public bool IsTheft
        {
            get { return isTheft; }
            set
            {
                if (isTheft == value)
                    return;

                isTheft = value;
                OnPropertyChanged(nameof(IsTheft));
            }
        }
        bool isWantedOrFugitive;
        public bool IsWantedOrFugitive
        {
            get { return isWantedOrFugitive; }
            set
            {
                if (isWantedOrFugitive == value)
                    return;

                isWantedOrFugitive = value;
                OnPropertyChanged(nameof(IsWantedOrFugitive));
            }
        }

        bool showComments;
        public bool ShowComments
        {
            get { return showComments; }
            set
            {
                if (showComments == value)
                    return;

                showComments = value;
                OnPropertyChanged(nameof(ShowComments));
            }
        }

        bool showLocationDateTime;
        public bool ShowLocationDateTime
        {
            get { return showLocationDateTime; }
            set
            {
                if (showLocationDateTime == value)
                    return;

                showLocationDateTime = value;
                OnPropertyChanged(nameof(ShowLocationDateTime));
            }
        }

        #endregion

        #region Properties
        bool showAbuseStackLayout;

        public bool ShowAbuseStackLayout
        {
            get { return showAbuseStackLayout; }
            set
            {
                if (showAbuseStackLayout == value)
                    return;

                showAbuseStackLayout = value;
                OnPropertyChanged(nameof(ShowAbuseStackLayout));
            }
        }

        SuspectModel abuseSuspect;
        public SuspectModel AbuseSuspect
        {
            get { return abuseSuspect; }
            set
            {
                if (Equals(abuseSuspect, value))
                    return;

                abuseSuspect = value;
                OnPropertyChanged(nameof(AbuseSuspect));
            }
        }
        #endregion
        #region Properties

        bool showSuspectsList;
        public bool ShowSuspectsList
        {
            get { return showSuspectsList; }
            set
            {
                if (showSuspectsList == value)
                    return;

                showSuspectsList = value;
                OnPropertyChanged(nameof(ShowSuspectsList));
            }
        }
        bool busy;

        /// <summary>
        /// Guard flag for the navigation commands. A second tap while a navigation is in progress
        /// is ignored until the flag is cleared.
        /// </summary>
        public bool isBusy
        {
            get { return busy; }
            set
            {
                if (busy == value)
                    return;

                busy = value;

                OnPropertyChanged(nameof(isBusy));
            }
        }
        string incidentTypeSelected;

        public string IncidentTypeSelected
        {
            get { return incidentTypeSelected; }
            set
            {
                if (string.Equals(incidentTypeSelected, value))
                    return;

                incidentTypeSelected = value;
                OnPropertyChanged(nameof(IncidentTypeSelected));
            }
        }

        int suspectSelectedIndex;

        public int SuspectSelectedIndex
        {
            get { return suspectSelectedIndex; }
            set
            {
                if (suspectSelectedIndex == value)
                    return;

                suspectSelectedIndex = value;
                OnPropertyChanged(nameof(SuspectSelectedIndex));
            }
        }
        List<string> provinces;

        public List<string> Provinces
        {
            get { return provinces; }

            set
            {
                if (Equals(provinces, value))
                    return;

                provinces = value;
                OnPropertyChanged(nameof(Provinces));
            }
        }
        int selectedProvince;

        public int SelectedProvince
        {
            get { return selectedProvince; }

            set
            {
                if (selectedProvince == value)
                    return;

                selectedProvince = value;
                OnPropertyChanged(nameof(SelectedProvince));
            }
        }
        bool chosePhotoOption;

        public bool ChosePhotoOption
        {
            get { return chosePhotoOption; }

            set
            {
                if (chosePhotoOption == value)
                    return;

                chosePhotoOption = value;
                OnPropertyChanged(nameof(ChosePhotoOption));
            }
        }
        bool madeMediaSelection;
        public bool MadeMediaSelection
        {
            get { return madeMediaSelection; }

            set
            {
                if (madeMediaSelection == value)
                    return;

                madeMediaSelection = value;
                OnPropertyChanged(nameof(MadeMediaSelection));
            }
        }
        string address;

        public string Address
        {
            get { return address; }

            set
            {
                if (string.Equals(address, value))
                    return;

                address = value;
                OnPropertyChanged(nameof(Address));
            }
        }
        bool hasAddress;
        public bool HasAddress
        {
            get { return hasAddress; }
            set
            {
                if (hasAddress == value)
                    return;

                hasAddress = value;
                OnPropertyChanged(nameof(HasAddress));
            }
        }
        VehicleModel vehicle;

        public VehicleModel Vehicle
        {
            get { return vehicle; }

            set
            {
                if (Equals(vehicle, value))
                    return;

                vehicle = value;
                OnPropertyChanged(nameof(Vehicle));
            }
        }
        bool hasVehicleInfo;
        public bool HasVehicleInfo
        {
            get { return hasVehicleInfo; }
            set
            {
                if (hasVehicleInfo == value)
                    return;

                hasVehicleInfo = value;
                OnPropertyChanged(nameof(HasVehicleInfo));
            }
        }
        List<string> numberOfSubjects;

        public List<string> NumberOfSubjects
        {
            get { return numberOfSubjects; }

            set
            {
                if (Equals(numberOfSubjects, value))
                    return;

                numberOfSubjects = value;
                OnPropertyChanged(nameof(NumberOfSubjects));
            }
        }

        List<SuspectListModel> suspects;

        public List<SuspectListModel> Suspects
        {
            get { return suspects; }

            set
            {
                if (Equals(suspects, value))
                    return;

                suspects = value;
                OnPropertyChanged(nameof(Suspects));
            }
        }
        string defectPictureBase64;

        public string DefectPictureBase64
        {
            get { return defectPictureBase64; }

            set
            {
                if (string.Equals(defectPictureBase64, value))
                    return;

                defectPictureBase64 = value;
                OnPropertyChanged(nameof(DefectPictureBase64));
            }
        }
        string videoBase64;

        public string VideoBase64
        {
            get { return videoBase64; }

            set
            {
                if (string.Equals(videoBase64, value))
                    return;

                videoBase64 = value;
                OnPropertyChanged(nameof(VideoBase64));
            }
        }
        string audioPath;

        public string AudioPath
        {
            get { return audioPath; }

            set
            {
                if (string.Equals(audioPath, value))
                    return;

                audioPath = value;
                OnPropertyChanged(nameof(AudioPath));
            }
        }

        bool initialized;
        public bool Initialized
        {
            get { return initialized; }
            set
            {
                if (initialized == value)
                    return;

                initialized = value;

                OnPropertyChanged(nameof(Initialized));
            }
        }

        byte[] photoBytes;
        public byte[] PhotoBytes
        {
            get => photoBytes;
            set
            {
                if (Equals(photoBytes, value))
                    return;

                photoBytes = value;
                OnPropertyChanged(nameof(PhotoBytes));
            }
        }

        IncidentType incidentType;

        public IncidentType IncidentType
        {
            get { return incidentType; }

            set
            {
                if (Equals(incidentType, value))
                    return;

                incidentType = value;
                OnPropertyChanged(nameof(IncidentType));
            }
        }
        Incident incident;

        public Incident Incident
        {
            get { return incident; }

            set
            {
                if (Equals(incident, value))
                    return;

                incident = value;
                OnPropertyChanged(nameof(Incident));
            }
        }
        string selectedSurburName;
        public string SelectedSurburName
        {
            get { return selectedSurburName; }

            set
            {
                if (string.Equals(selectedSurburName, value))
                    return;

                selectedSurburName = value;
                OnPropertyChanged(nameof(SelectedSurburName));
            }
        }
        DelegateCommand selectSurburbCommand;
        public DelegateCommand SelectSurburbCommand
        {
            get { return selectSurburbCommand; }

            set
            {
                if (Equals(selectSurburbCommand, value))
                    return;

                selectSurburbCommand = value;
                OnPropertyChanged(nameof(SelectSurburbCommand));
            }
        }
        DelegateCommand submitCommand;
        public DelegateCommand SubmitCommand
        {
            get { return submitCommand; }

            set
            {
                if (Equals(submitCommand, value))
                    return;

                submitCommand = value;
                OnPropertyChanged(nameof(SubmitCommand));
            }
        }
        DelegateCommand locationCommand;
        public DelegateCommand LocationCommand
        {
            get { return locationCommand; }

            set
            {
                if (Equals(locationCommand, value))
                    return;

                locationCommand = value;
                OnPropertyChanged(nameof(LocationCommand));
            }
        }
        DelegateCommand mediaCommand;
        public DelegateCommand MediaCommand
        {
            get { return mediaCommand; }

            set
            {
                if (Equals(mediaCommand, value))
                    return;

                mediaCommand = value;
                OnPropertyChanged(nameof(MediaCommand));
            }
        }
        DelegateCommand<SuspectListModel> suspectSelectedCommand;
        public DelegateCommand<SuspectListModel> SuspectSelectedCommand
        {
            get { return suspectSelectedCommand; }

            set
            {
                if (Equals(suspectSelectedCommand, value))
                    return;

                suspectSelectedCommand = value;
                OnPropertyChanged(nameof(SuspectSelectedCommand));
            }
        }
        DelegateCommand vehicleCommand;
        public DelegateCommand VehicleCommand
        {
            get { return vehicleCommand; }

            set
            {
                if (Equals(vehicleCommand, value))
                    return;

                vehicleCommand = value;
                OnPropertyChanged(nameof(VehicleCommand));
            }
        }

        DelegateCommand<SuspectListModel> removeSuspectCommand;
        public DelegateCommand<SuspectListModel> RemoveSuspectCommand
        {
            get { return removeSuspectCommand; }

            set
            {
                if (Equals(removeSuspectCommand, value))
                    return;

                removeSuspectCommand = value;
                OnPropertyChanged(nameof(RemoveSuspectCommand));
            }
        }

        Image image;
        public Image Image
        {
            get { return image; }

            set
            {
                if (Equals(image, value))
                    return;

                image = value;
                OnPropertyChanged(nameof(Image));
            }
        }
        bool isSchoolIncident;
        public bool IsSchoolIncident
        {
            get { return isSchoolIncident; }
            // The setter is private, so only code in this class, through InitializationOfBooleans,
            // turns the school flag on.
            private set
            {
                if (isSchoolIncident == value)
                    return;

                isSchoolIncident = value;
                OnPropertyChanged(nameof(IsSchoolIncident));
            }
        }
        bool isAndroid;
        public bool IsAndroid
        {
            get { return isAndroid; }
            set
            {
                if (isAndroid == value)
                    return;

                isAndroid = value;

                OnPropertyChanged(nameof(IsAndroid));
            }
        }
        #endregion
        public SubmitTipOffPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            SubmitCommand = new DelegateCommand(OnSubmmitCommand);
            SelectSurburbCommand = new DelegateCommand(OnSelectSurburbCommand);
            LocationCommand = new DelegateCommand(OnLocationCommand);
            MediaCommand = new DelegateCommand(OnMediaCommand);
            RemoveSuspectCommand = new DelegateCommand<SuspectListModel>(OnRemoveSuspectCommand);
            SuspectSelectedCommand = new DelegateCommand<SuspectListModel>(OnSuspectSelectedCommand);
            VehicleCommand = new DelegateCommand(OnVehicleCommand);
            // Starting centre of the map before the user picks a location.
            MapCenter = new Position(-30.559482, 22.937505999999985);
            int zoomlevel = 5;
            // The span is one full 360 degree turn halved once per zoom level. At zoom 5 that is
            // 360 / 2^5 = 11.25 degrees, used for both latitude and longitude.
            double resolution = 360.0 / Math.Pow(2, zoomlevel);
            MapRegion = new MapSpan(MapCenter, resolution, resolution);

            // Exposed so the view can switch layout per platform. Every platform other than
            // Android gets false.
            if (Device.OS == TargetPlatform.Android)
                IsAndroid = true;
            else
                IsAndroid = false;
        }
        #region Command Methods
        /// <summary>
        /// Opens the suburb picker for the chosen province. The picked suburb comes back through
        /// the "selectedSurburb" message subscribed in OnNavigatingTo.
        /// </summary>
        private async void OnSelectSurburbCommand()
        {
            try
            {
                if (isBusy)
                    return;
                isBusy = true;
                // SelectedProvince is an index into Provinces. Index 0 is the "Select province"
                // placeholder, so at that index the placeholder text is what gets passed on.
                string province = Provinces.ElementAt(SelectedProvince);

                var navparams = new NavigationParameters();
                navparams.Add("province", province);
                await _navigationService.PushPopupPageAsync("SurburbListViewPage", navparams, false);
            }
            catch (Exception)
            {
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Removes a suspect, then renumbers the rest from 1 so the numbers stay contiguous. For
        /// example, removing number 2 of 1, 2, 3 leaves 1, 2.
        /// </summary>
        void OnRemoveSuspectCommand(SuspectListModel suspect)
        {
            if (suspect != null)
            {
                Suspects.Remove(suspect);

                // Rebuilding into a new list gives Suspects a new reference. The setter compares
                // references, so removing from the same list alone would raise no change and the
                // view would not refresh.
                var temp = Suspects;
                Suspects = new List<SuspectListModel>();
                Suspects.AddRange(temp);

                int i = 0;
                foreach (var item in Suspects)
                {
                    item.SuspectNo = i + 1;
                    i++;
                }

                // Numbers are already sequential after the loop. The sort keeps order by SuspectNo
                // and assigns yet another new list.
                Suspects = Suspects.OrderBy(e => e.SuspectNo).ToList();
            }
        }
        /// <summary>
        /// Opens the details page for one suspect. The edited suspect returns as "suspectDetails"
        /// in OnNavigatingTo.
        /// </summary>
        async void OnSuspectSelectedCommand(SuspectListModel suspect)
        {
            if (isBusy)
                return;

            isBusy = true;

            var navparams = new NavigationParameters();
            navparams.Add("selectedSuspect", suspect);
            navparams.Add("selectedIncidentType", IncidentType);
            // The busy flag is cleared only after the navigation task completes. If NavigateAsync
            // throws, the flag stays set and later taps are ignored.
            await _navigationService.NavigateAsync("SuspectDetailsPage", navparams, null, true);

            isBusy = false;
        }
        /// <summary>
        /// Passes the existing vehicle when there is one, so the details page can edit it.
        /// Otherwise the page opens empty.
        /// </summary>
        async void OnVehicleCommand()
        {
            if (isBusy)
                return;

            isBusy = true;
            if (Vehicle != null)
            {
                var navparams = new NavigationParameters();
                navparams.Add("vehicleDetails", Vehicle);
                await _navigationService.NavigateAsync("VehicleDetailsPage", navparams, null, true);
            }
            else
            {
                await _navigationService.NavigateAsync("VehicleDetailsPage", null, null, true);
            }
            isBusy = false;
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Runs both on first arrival and on every return from a child page. Each block acts only
        /// when its own key is present, so one return does not reset the others.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            //Get back the audio parameters 
            if (parameters.ContainsKey("AudioArray"))
            {
                AudioPath = parameters["AudioPath"].ToString();

                //Change the image
                Image = new Image();
                // The preview image switches to the audio placeholder whenever the recorder
                // returns a result.
                Image.Source = "Placeholder_Audio_recorded.png";

            }

            // The "incident" key arrives only on first entry. This is where the model is created,
            // the date and time of offence default to now, and the picker lists are built.
            if (parameters.ContainsKey("incident"))
            {
                Incident = (Incident)parameters["incident"];
                Incident.TimeOfOffence = DateTime.Now.TimeOfDay;
                Incident.DateOfOffence = DateTime.Now;
                // Index 0 of each list is a prompt, not a value. Real choices start at index 1.
                NumberOfSubjects = new List<string>()
                {
                    "Please select","1", "2", "3", "4","5"
                };
                Provinces = new List<string>()
                {
                    "Select province",
                    "Limpopo", "Gauteng","Mpumalanga","North West",
                    "KwaZulu-Natal",
                    "Free State",
                    "Northern Cape",
                    "Eastern Cape", "Western Cape",
                };
            }
            // The handler writes into Incident. An incident must already have been set before a
            // suburb is picked, or the handler has nothing to write to.
            MessagingService.Current.Subscribe<string>("selectedSurburb", (e, result) =>
            {
                Incident.AreaLevel2 = result;
                OnPropertyChanged(nameof(Incident));
            });
            // Replaces the suspect with the same SuspectNo with the returned copy, then re-sorts
            // by number. Assigning a new list makes the view refresh.
            if (parameters.ContainsKey("suspectDetails"))
            {
                var suspectDetails = (SuspectListModel)parameters["suspectDetails"];
                // If no suspect has that number, FirstOrDefault gives null, Remove finds nothing,
                // and the returned suspect is simply added.
                var suspect = Suspects.Where(e => e.SuspectNo == suspectDetails.SuspectNo).FirstOrDefault();
                Suspects.Remove(suspect);

                var temp = Suspects;
                Suspects = new List<SuspectListModel>();

                Suspects.AddRange(temp);
                Suspects.Add(suspectDetails);
                Suspects = Suspects.OrderBy(e => e.SuspectNo).ToList();
            }
            if (parameters.ContainsKey("vehicleDetails"))
            {
                Vehicle = (VehicleModel)parameters["vehicleDetails"];
                HasVehicleInfo = true;
            }
            if (Image == null)
            {
                Image = new Image { Source = "Placeholder_media2.png" };
            }
            // The incident type is read only on first entry. Later returns keep the one already
            // set, even when they pass no "incidentType" key.
            if (IncidentType == null)
            {
                IncidentType = new IncidentType();
                IncidentType = (IncidentType)parameters["incidentType"];
            }            
            // This only ever sets flags to true and never clears them. Calling it again on each
            // return keeps the same state.
            InitializationOfBooleans();
            // The abuse section is shared by sexual abuse and school cases. It gets an
            // AbuseSuspect the first time this runs while either flag is set.
            if (IsSexualAbuse || IsSchoolIncident)
            {
                // Show abuse StackLayout
                ShowAbuseStackLayout = true;
                if (AbuseSuspect == null)
                {
                    AbuseSuspect = new SuspectModel();
                    AbuseSuspect.DateWitnessed = DateTime.Now;
                    AbuseSuspect.TimeWitnessed = DateTime.UtcNow.TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Lets the user add one kind of media. Photo and video are stored as base64 strings. Audio
        /// is recorded on another page and comes back through OnNavigatingTo.
        /// </summary>
        private async void OnMediaCommand()
        {
            // The action sheet returns the chosen button's text, so each branch below compares
            // against the exact button label.
            string action = await UserDialogs.Instance.ActionSheetAsync("Media", "Cancel", null, null, new string[] { "Add Photo", "Add Video", "Add Audio" });

            if (action.Equals("Add Audio"))
            {
                var navparams = new NavigationParameters();
                // Tells the recorder page which screen to report back to.
                navparams.Add("Subscriber", "SubmitTipOffPageViewModel");
                await _navigationService.NavigateAsync("AudioRecorderPage", navparams, null, true);
            }
            if (action.Equals("Add Photo"))
            {
                var photo = new PhotoService();
                MediaFile file = await photo.ChooseOrTakePhotoAsync();
                if (file != null)
                {
                    Image = new Image();
                    DefectPictureBase64 = IOHelper.ConvertPathToBase64String(file.Path);

                    if (file != null)
                    {
                        Image.Source = file.Path;
                    }
                    // ChosePhotoOption tells the view whether the selection is a photo (true) or a
                    // video (false). MadeMediaSelection marks that some media was chosen.
                    ChosePhotoOption = true;
                    MadeMediaSelection = true;
                }
            }
            if (action.Equals("Add Video"))
            {
                var video = new VideoService();

                MediaFile file = await video.ChooseOrTakeVideoAysnc();
                if (file != null)
                {
                    string path = file.Path;
                    string imgThumbPath = path.Replace(".mp4", "thumbnail.png");
                    VideoBase64 = IOHelper.ConvertPathToBase64String(file.Path);
                    ChosePhotoOption = false;
                    MadeMediaSelection = true;
                }
            }
        }
        /// <summary>
        /// Opens the map page. The chosen point comes back through the "locationResults" message
        /// handled below.
        /// </summary>
        private async void OnLocationCommand()
        {
            // The loading indicator stays up until the map navigation completes.
            UserDialogs.Instance.ShowLoading("Loading...");
            MessagingService.Current.Subscribe<MapLocationResults>("locationResults", (e, results) =>
            {
                var longitude = results.Longitude;
                // A null address is replaced by fixed text, but the coordinates are still stored.
                Incident.Address = results.Address ?? "Unknown roat";
                Incident.Latitude = results.Latitude;
                Incident.Longitude = results.Longitude;
                // The location label keeps its previous text when no address came back, and shows
                // the address when one did.
                IncidentType.LocationFieldLabel = string.IsNullOrWhiteSpace(results.Address) ? IncidentType?.LocationFieldLabel : results.Address;
                if (!string.IsNullOrWhiteSpace(results.Address))
                {
                    HasAddress = true;
                    Address = results.Address;
                }
            });
            await _navigationService.NavigateAsync("MapPage", null, null, true);
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Copies the screen state into the incident first, so validation checks the final values.
        /// Only a valid incident moves on to the terms page.
        /// </summary>
        private async void OnSubmmitCommand()
        {
            NewIncidentsDetails();

            if (!ValidateNewIncident())
                return;
            var navparams = new NavigationParameters();
            navparams.Add("incidentDetails", Incident);
            await _navigationService.NavigateAsync("TipOffTermsAndConditions", navparams, null, true);
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Fills the incident fields that are not typed in directly, from the screen state and the
        /// stored user info.
        /// </summary>
        void NewIncidentsDetails()
        {
            Incident.Title = IncidentType.Name;
            Incident.Priority = (int)IncidentPriorities.Medium;
            Incident.IncidentStatus = (int)IncidentStatuses.Open;
            Incident.SubmittedByMe = true;
            // Province is copied only for a real choice above the placeholder. Otherwise
            // AreaLevel1 keeps its earlier value, and validation rejects it if it is empty.
            if (SelectedProvince > 0)
                Incident.AreaLevel1 = Provinces.ElementAt(SelectedProvince);

            // Personal details are attached only to reports that are not anonymous.
            if (!Incident.AnonymousReport)
            {
                Incident.ReportedByAlias = SheshaAppSettings.GetUserInfo().FullName;
                Incident.Firstname = SheshaAppSettings.GetUserInfo().Firstname;
                Incident.Lastname = SheshaAppSettings.GetUserInfo().Lastname;
                Incident.Email = SheshaAppSettings.GetUserInfo().Email;
                Incident.MobileNumber = SheshaAppSettings.GetUserInfo().MobileNumber;
                Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
                Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            }
            // An anonymous reporter who wants notifications still gets the user id attached, so
            // replies can reach them. Their name and contact details stay off the incident.
            if (Incident.ReceiveNotifications)
            {
                Incident.ReportedByAppId = SheshaAppSettings.GetUserInfo().UserId.ToString();
                Incident.ReportedByUserId = SheshaAppSettings.GetUserInfo().UserId;
            }
            Incident.ReportedDate = DateTime.Now;
            Incident.Visibility = (int)IncidentVisibilities.Public;
            Incident.ReportedByChannel = (int)ReportedByChannels.MobileApp;
            Incident.IncidentTypeId = IncidentType.Id.ToString();
            // Only the inner Suspect models are sent, not the list wrappers. With no suspects,
            // Incident.Suspects keeps its previous value.
            if (Suspects?.Count() > 0)
                Incident.Suspects = Suspects.Select(e => e.Suspect)?.ToList();

            if (Vehicle != null)
                Incident.Vehicle = Vehicle;

            // The abuse suspect is attached only when the abuse section is shown.
            if (ShowAbuseStackLayout)
            {
                Incident.AbuseSuspect = AbuseSuspect;
            }
        }
        /// <summary>
        /// Checks the rules in a fixed order and shows only the first failure. It returns true when
        /// every rule passes.
        /// </summary>
        bool ValidateNewIncident()
        {
            // The prompt text is treated the same as an empty description.
            if (string.IsNullOrWhiteSpace(Incident.Description) || Incident.Description == "Description (who, what, when, where and how do you know)")
            {
                UserDialogs.Instance.Alert("A description must be provided.", IncidentType.Name, "Ok");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Incident.AreaLevel1))
            {
                UserDialogs.Instance.Alert("Province name is required.", IncidentType.Name, "Ok");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Incident.AreaLevel2))
            {
                UserDialogs.Instance.Alert("Suburb name is required.", IncidentType.Name, "Ok");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Incident.OffenceType) && IsOther)
            {
                UserDialogs.Instance.Alert("Offence type is required.", IncidentType.Name, "Ok");
                return false;
            }
            else if (Incident.DateOfOffence == null && !IsWantedOrFugitive)
            {
                UserDialogs.Instance.Alert("The date of offence must be provided.", IncidentType.Name, "Ok");
                return false;
            }
            else if (Incident.TimeOfOffence == null && !IsWantedOrFugitive)
            {
                UserDialogs.Instance.Alert("The time of offence must be provided.", IncidentType.Name, "Ok");
                return false;
            }
            else if (Suspects == null || Suspects.Count() == 0) // Make the assumption that "Suspects if required"
            {
                UserDialogs.Instance.Alert("Please enter at least one suspect", IncidentType.Name, null);
                return false;
            }
            // Each suspect must report completed info, not just exist.
            var incompleteSuspectInanfo = Suspects.Where(e => !e.HasCompletedInfo).ToList();
            if (incompleteSuspectInanfo.Count > 0)
            {
                UserDialogs.Instance.Alert("Please enter information of suspect(s)", IncidentType.Name, null);
                return false;
            }
            if (ShowAbuseStackLayout)
            {
                // Suspect and victim names are required only for sexual abuse. School cases show
                // the section but pass without them.
                if (string.IsNullOrWhiteSpace(AbuseSuspect.Firstname) && IsSexualAbuse)
                {
                    UserDialogs.Instance.Alert("Suspect's name is needed", IncidentType.Name, null);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(AbuseSuspect.VictimName) && IsSexualAbuse)
                {
                    UserDialogs.Instance.Alert("Victim's name is needed", IncidentType.Name, null);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Resizes the suspect list to match the picker count. First use starts an empty list and
        /// points the picker at "1". An equal count changes nothing.
        /// </summary>
        public void CreateSuspects(int numberOfSuspects, bool firstTimeUse = false)
        {
            if (firstTimeUse)
            {
                // The list comes first: pointing the picker at "1" makes the page ask for one
                // suspect in this list. Index 1 in NumberOfSubjects is "1", because index 0 is
                // the prompt.
                Suspects = new List<SuspectListModel>();
                SuspectSelectedIndex = 1;
            }
            else if (Suspects.Count() < numberOfSuspects)
            {
                int numberOfSuspectsToAdd = numberOfSuspects - Suspects.Count();
                NumberOfSuspectToAdd(numberOfSuspectsToAdd);
            }
            else if (Suspects.Count() > numberOfSuspects)
            {
                NumberOfSuspectToSubtract(Suspects.Count() - numberOfSuspects);
            }
        }
        public void ClearSuspects()
        {
            Suspects = null;
        }
        public void ResetSuburLabel()
        {
            if (Incident != null)
                Incident.AreaLevel2 = null;
            OnPropertyChanged(nameof(Incident));
        }
        /// <summary>
        /// Appends empty suspects, then renumbers everything from 1 and assigns a new list so the
        /// view refreshes. For example, going from 2 to 4 suspects adds numbers 3 and 4.
        /// </summary>
        public void NumberOfSuspectToAdd(int numberOfSuspects)
        {
            for (int i = 0; i < numberOfSuspects; i++)
            {
                Suspects.Add(new SuspectListModel()
                {
                    SuspectNo = Suspects.Count + 1,
                });
            }
            var temp = Suspects;
            Suspects = new List<SuspectListModel>();
            Suspects.AddRange(temp);
            int j = 0;
            foreach (var item in Suspects)
            {
                item.SuspectNo = j + 1;
                j++;
            }
            Suspects = Suspects.OrderBy(e => e.SuspectNo).ToList();
        }
        /// <summary>
        /// Drops suspects from the end and keeps the first ones. For example, 5 suspects with 2 to
        /// subtract keeps numbers 1 to 3.
        /// </summary>
        public void NumberOfSuspectToSubtract(int numberOfSuspects)
        {
            // A count of 0 here empties the whole list rather than removing nothing.
            if (numberOfSuspects == 0)
            {
                Suspects = new List<SuspectListModel>();
            }
            else
            {
                // This value is the number of suspects to keep, not an index.
                int indexToRemove = Suspects.Count() - numberOfSuspects;
                var tempSuspects = Suspects.Take(indexToRemove);
                Suspects = new List<SuspectListModel>();
                Suspects = tempSuspects.ToList();
            }
        }
        /// <summary>
        /// Creates the list only once. Later calls keep the existing suspects.
        /// </summary>
        public void InitializePicker()
        {
            if (Suspects == null)
            {
                CreateSuspects(1, true);
            }
        }

        /// <summary>
        /// Maps the incident type id to the screen's flags. School and sexual abuse ids also reveal
        /// the extra victim and suspect fields.
        /// </summary>
        public void InitializationOfBooleans()
        {
            // The id is lowercased so the text comparison does not depend on letter case.
            if (IncidentType.Id.ToString().ToLower().Equals("41b670ef-4c68-430d-b629-a7aa45b139f7"))
            {
                IsCorruption = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("0961a7cb-3605-46bb-9fe9-c0edf3f35d61"))
            {
                IsSchoolIncident = true;
                ShowComments = true;
                ShowLocationDateTime = true;
                ShowVictimOrSuspectRel = true;
                ShowVictimsName = true;
                ShowSuspectAge = true;
                ShowSuspectsName = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("f81cc421-1160-4574-81a2-a71af76f7728"))
            {
                IsDrugAbuse = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("baca063e-00b0-42ef-bafe-476df3bfb07a"))
            {
                IsFraud = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("ac6d1089-1705-4eb3-89ab-e1b7f141868d"))
            {
                IsHumanTraficking = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("e2dc446e-8292-44e5-a710-d04370c3a701"))
            {
                IsMurder = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("dccd20c7-de0d-43ee-ae23-508172ed4147"))
            {
                IsOther = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("8d7e1b68-8d5d-43d0-93c8-c74fb4cb8ec8"))
            {
                IsPossessionOfUnlicensedFirearm = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("b3022a2d-c956-4b89-95b5-7108bf5d8ce5"))
            {
                IsWantedOrFugitive = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("b45812b1-7467-4328-88fd-43aae50efef8"))
            {
                IsTheft = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("d5930a1e-ec5b-42bf-89fb-390a558e1e69"))
            {
                IsSexualAbuse = true;
                ShowComments = true;
                ShowLocationDateTime = true;
                ShowVictimOrSuspectRel = true;
                ShowVictimsName = true;
                ShowSuspectsName = true;
                ShowVictimsName = true;
            }
        }
        #endregion

        #region google maps
        MapSpan mapRegion;
        public MapSpan MapRegion
        {
            get { return mapRegion; }
            set
            {
                if (Equals(mapRegion, value))
                    return;

                mapRegion = value;
                OnPropertyChanged(nameof(MapRegion));
            }
        }
        Position mapCenter;
        public Position MapCenter
        {
            get { return mapCenter; }
            set
            {
                if (Equals(mapCenter, value))
                    return;

                mapCenter = value;
                OnPropertyChanged(nameof(MapCenter));
            }
        }
        /// <summary>
        /// The getter builds a new command on every read. It handles a place chosen from the search
        /// predictions by moving the map and storing address and coordinates on the incident.
        /// </summary>
        public Command<IPlaceResult> PlaceSelectedCommand
        {
            get
            {
                //This method is called, when one of the predictions is selected (e.g. iOS or Google)
                return new Command<IPlaceResult>(async p =>
                {
                    // Google predictions carry only a place id, so the coordinates need a details
                    // lookup.
                    if (p is GmsPlacePrediction gmsResult)
                    {
                        var details = await GmsPlace.Instance.GetDetails(gmsResult.PlaceId);

                        MapCenter = new Position(details.Item.Geometry.Location.Latitude, details.Item.Geometry.Location.Longitude);
                        Incident.Address = p.Description;
                        Incident.Latitude = details.Item.Geometry.Location.Latitude;
                        Incident.Longitude = details.Item.Geometry.Location.Longitude;
                        return;
                    }
                    else if (p is OsmNominatimResult osmResult)
                    {
                        //You don't have to get more details from OSM place api
                        MapCenter = new Position(osmResult.Latitude, osmResult.Longitude);
                        Incident.Address = p.Description;
                        Incident.Latitude = osmResult.Latitude;
                        Incident.Longitude = osmResult.Longitude;
                        return;
                    }

                    if (Device.OS == TargetPlatform.iOS)//We need to move to another location (coordinates from autocomplet)
                    {
                        var prediction = (TKNativeiOSPlaceResult)p;
                        // The map moves only when both latitude and longitude differ from the
                        // current centre.
                        if (prediction != null && MapCenter.Latitude != prediction.Details.Coordinate.Latitude && MapCenter.Longitude != prediction.Details.Coordinate.Longitude)//Only if different
                        {
                            MapCenter = prediction.Details.Coordinate;
                            Incident.Address = p.Description;
                            Incident.Latitude = prediction.Details.Coordinate.Latitude;
                            Incident.Longitude = prediction.Details.Coordinate.Longitude;
                        }

                        // Sent even when the position did not change, so the iOS map is always
                        // told where to centre.
                        MessagingService.Current.SendMessage("SetIOSLocation", MapCenter);
                    }
                    else
                    {
                        // Android predictions need a native details lookup. If that lookup gives
                        // nothing, the map and incident stay unchanged.
                        var prediction = ((TKNativeAndroidPlaceResult)p);
                        if (prediction == null)
                            return;
                        var details = await TK.CustomMap.Api.TKNativePlacesApi.Instance.GetDetails(prediction.PlaceId);
                        if (details == null)
                            return;
                        MapCenter = details.Coordinate;
                        Incident.Address = p.Description;
                        Incident.Latitude = details.Coordinate.Latitude;
                        Incident.Longitude = details.Coordinate.Longitude;
                    }
                });
            }
        }
        #endregion
        public override void Destroy()
        {
        }
    }
}
