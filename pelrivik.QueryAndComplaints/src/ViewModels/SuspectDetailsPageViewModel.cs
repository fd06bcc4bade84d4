using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Views;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.XamUtils.Behaviors;
using pelrivik.XamUtils.Reposiory.Model;
using Microsoft.Practices.Unity;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Collects one suspect's details for a report and returns them to the previous page. Field
    /// visibility and some checks depend on the incident type passed in on navigation.
    /// </summary>
    public class SuspectDetailsPageViewModel : PrismBaseViewModel
    {
        private int _selectedFacialHair;
        private bool _hasId;
        private DateTime _dateOfBirth;
        private bool _showDateOfBirth;
        private bool _showComments;
        private bool _showWeapons;
        private bool _showDogsOrGangOrSchedule;
        private int _selectedRace;
        private int _selectedEyeColorIndex;
        private bool _incidentTypeIsOther;
        private int _selectedGender;
        private SuspectModel _suspect;
        private SuspectListModel _selectedSuspect;
        private DelegateCommand _saveCommand;
        private List<string> _gender;
        private List<string> _race;
        private List<string> _eyeColor;
        private IncidentType _incidentType;
        private bool _isDrugAbuse;
        private bool _isEducation;
        private bool _isFraud;
        private bool _isOther;
        private bool _isCorruption;
        private bool _isHumanTraficking;
        private bool _isMurder;
        private bool _isPossessionOfUnlicensedFirearm;
        private bool _isTheft;
        private bool _isWantedOrFugitive;
        private bool _isSchoolIncident;
        private bool _isSexualAbuse;

        #region Public
        public int SelectedFacialHair
        {
            get { return _selectedFacialHair; }
            set
            {
                if (_selectedFacialHair == value) return;
                _selectedFacialHair = value;
                OnPropertyChanged();
            }
        }

        public bool HasId
        {
            get { return _hasId; }
            set
            {
                if (_hasId == value) return;
                _hasId = value;
                OnPropertyChanged();
            }
        }

        public DateTime DateOfBirth
        {
            get { return _dateOfBirth; }
            set
            {
                if (Equals(_dateOfBirth, value)) return;
                _dateOfBirth = value;
                OnPropertyChanged();
            }
        }

        public bool ShowDateOfBirth
        {
            get { return _showDateOfBirth; }
            set
            {
                if (_showDateOfBirth == value) return;
                _showDateOfBirth = value;
                OnPropertyChanged();
            }
        }

        public bool ShowComments
        {
            get { return _showComments; }
            set
            {
                if (_showComments == value) return;
                _showComments = value;
                OnPropertyChanged();
            }
        }

        public bool ShowWeapons
        {
            get { return _showWeapons; }
            set
            {
                if (_showWeapons == value) return;
                _showWeapons = value;
                OnPropertyChanged();
            }
        }

        public bool ShowDogsOrGangOrSchedule
        {
            get { return _showDogsOrGangOrSchedule; }
            set
            {
                if (_showDogsOrGangOrSchedule == value) return;
                _showDogsOrGangOrSchedule = value;
                OnPropertyChanged();
            }
        }

        public int SelectedRace
        {
            get { return _selectedRace; }
            set
            {
                if (_selectedRace == value) return;
                _selectedRace = value;
                OnPropertyChanged();
            }
        }

        public int SelectedEyeColorIndex
        {
            get { return _selectedEyeColorIndex; }
            set
            {
                if (_selectedEyeColorIndex == value) return;
                _selectedEyeColorIndex = value;
                OnPropertyChanged();
            }
        }

        public bool IncidentTypeIsOther
        {
            get { return _incidentTypeIsOther; }
            set
            {
                if (_incidentTypeIsOther == value) return;
                _incidentTypeIsOther = value;
                OnPropertyChanged();
            }
        }

        public int SelectedGender
        {
            get { return _selectedGender; }
            set
            {
                if (_selectedGender == value) return;
                _selectedGender = value;
                OnPropertyChanged();
            }
        }

        public SuspectModel Suspect
        {
            get { return _suspect; }
            set
            {
                if (Equals(_suspect, value)) return;
                _suspect = value;
                OnPropertyChanged();
            }
        }

        public SuspectListModel SelectedSuspect
        {
            get { return _selectedSuspect; }
            set
            {
                if (Equals(_selectedSuspect, value)) return;
                _selectedSuspect = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (Equals(_saveCommand, value)) return;
                _saveCommand = value;
                OnPropertyChanged();
            }
        }

        public List<string> Gender { get { return _gender; } set { if (Equals(_gender, value)) return; _gender = value; OnPropertyChanged(); } }
        public List<string> Race { get { return _race; } set { if (Equals(_race, value)) return; _race = value; OnPropertyChanged(); } }
        public List<string> EyeColor { get { return _eyeColor; } set { if (Equals(_eyeColor, value)) return; _eyeColor = value; OnPropertyChanged(); } }

        public IncidentType IncidentType
        {
            get { return _incidentType; }
            set
            {
                if (Equals(_incidentType, value)) return;
                _incidentType = value;
                OnPropertyChanged();
            }
        }
        #endregion

        public SuspectDetailsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {
            SaveCommand = new DelegateCommand(OnSaveCommand);

            // These start visible. InitializationOfBooleans only ever sets them to false, so the
            // page shows them unless the incident type hides them.
            ShowWeapons = true;
            ShowDogsOrGangOrSchedule = true;
            ShowComments = true;
        }

        #region Private/Protected
        /// <summary>
        /// IsNotValid runs first because it also rewrites the suspect. It turns commas into dots in
        /// weight and height and blanks whichever of ID or passport is not chosen. Those edits must
        /// happen before the suspect is handed back.
        /// </summary>
        async void OnSaveCommand()
        {
            if (IsNotValid()) return;
            // The date is stored as text and read back with DateTime.Parse when the page opens
            // again. Both steps use the current culture.
            if (ShowDateOfBirth)
                Suspect.DateOfBirth = DateOfBirth.ToString();
            var navparams = new NavigationParameters();
            // This is set only once validation has passed, so the report can tell which suspects
            // were completed on this page.
            SelectedSuspect.HasCompletedInfo = true;

            #region Initialize Egzender Information

            // Index 0 in each list is the "select" prompt. Only a real choice is written, so an
            // earlier saved value stays when the picker is left on the prompt or at -1.
            if (SelectedGender > 0) Suspect.Gender = Gender.ElementAt(SelectedGender);

            if (SelectedRace > 0) Suspect.Race = Race.ElementAt(SelectedRace);

            if (SelectedEyeColorIndex > 0) Suspect.EyeColor = EyeColor.ElementAt(SelectedEyeColorIndex);

            #endregion

            SelectedSuspect.Suspect = Suspect;
            // The previous page reads the result under this key.
            navparams.Add("suspectDetails", SelectedSuspect);

            await _navigationService.GoBackAsync(navparams);
        }
        /// <summary>
        /// Needs "selectedSuspect" and "selectedIncidentType" in the parameters. The direct casts
        /// throw if either is missing or of another type.
        /// </summary>
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            EyeColor = new List<string>() { "select color", "Brown", "Blue", "Green" };

            // A suspect with no details yet starts as a new model with DateLastSeen set to now.
            SelectedSuspect = (SuspectListModel)parameters["selectedSuspect"]; Suspect = SelectedSuspect.Suspect ?? new SuspectModel { DateLastSeen = DateTime.Now };

            // Order matters here: a passport number wins. Both empty means ID; ID only means ID;
            // passport, with or without ID, means passport.
            if (string.IsNullOrWhiteSpace(Suspect.IdNumber) && string.IsNullOrWhiteSpace(Suspect.PassportNumber))
            {
                HasId = true;
            }
            if (!string.IsNullOrWhiteSpace(Suspect.IdNumber))
            {
                HasId = true;
            }
            if (!string.IsNullOrWhiteSpace(Suspect.PassportNumber))
            {
                HasId = false;
            }
            IncidentType = (IncidentType)parameters["selectedIncidentType"];

            // Each list must exist before the restore below calls IndexOf on it.
            Race = new List<string>() { "Select race", "Black", "White", "Coloured", "Indian" };
            Gender = new List<string>() { "Select gender", "Male", "Female" };

            // Today is the default, which validation rejects. The saved date overwrites it just
            // below if there is one.
            DateOfBirth = DateTime.Now;

            #region update egzender on resume
            if (!string.IsNullOrWhiteSpace(Suspect.EyeColor))
            {
                // IndexOf gives -1 when the saved text is not in the list, for example a value in
                // another casing. The picker then has no selection and saving leaves the stored
                // text unchanged.
                SelectedEyeColorIndex = EyeColor.IndexOf(Suspect.EyeColor);
            }
            if (!string.IsNullOrWhiteSpace(Suspect.Race))
            {
                SelectedRace = Race.IndexOf(Suspect.Race);
            }
            // Having a saved date is what turns the date field on again when the page reopens.
            if (!string.IsNullOrWhiteSpace(Suspect.DateOfBirth))
            {
                ShowDateOfBirth = true;
                DateOfBirth = DateTime.Parse(Suspect.DateOfBirth);
            }
            if (!string.IsNullOrWhiteSpace(Suspect.Gender))
            {
                SelectedGender = Gender.IndexOf(Suspect.Gender);
            }
            #endregion

            // Must run after IncidentType is assigned, since every check reads its Id.
            InitializationOfBooleans();
        }

        /// <summary>
        /// Returns true on the first failed check, after showing only that one alert, so the order
        /// of checks sets which message the user sees. It also edits Suspect, even when it fails
        /// partway.
        /// </summary>
        public bool IsNotValid()
        {

            // Sexual abuse reports need an alias specifically, not just any name.
            if (IsSexualAbuse && string.IsNullOrWhiteSpace(Suspect.Alias))
            {
                UserDialogs.Instance.Alert("Please enter alias", IncidentType.Name);
                return true;
            }

            // The date checks are skipped for wanted or fugitive reports and when the date field
            // is hidden.
            if (!IsWantedOrFugitive && ShowDateOfBirth)
            {
                // Because the default is today, turning the date field on without choosing a date
                // fails here.
                if (DateOfBirth.Date.Equals(DateTime.Now.Date))
                {
                    UserDialogs.Instance.Alert("Date of birth cannot be today", IncidentType.Name);
                    return true;
                }
                if (DateOfBirth.Date > DateTime.Now.Date)
                {
                    UserDialogs.Instance.Alert("Date of birth cannot be in the future", IncidentType.Name);
                    return true;
                }
            }
            #region Validations
            // At least one of first name, last name or alias must be filled in.
            if (string.IsNullOrWhiteSpace(Suspect.Firstname) && string.IsNullOrWhiteSpace(Suspect.Lastname) && string.IsNullOrWhiteSpace(Suspect.Alias))
            {
                UserDialogs.Instance.Alert("Please enter first/last name or alias", IncidentType.Name);
                return true;
            }

            if (!string.IsNullOrWhiteSpace(Suspect.IdNumber))
            {
                if (!EntryValidatorBehavior.IsValidIdNumber(Suspect.IdNumber))
                {
                    UserDialogs.Instance.Alert("Invalid Id number", IncidentType.Name);
                    return true;
                }
            }
           
            if (!string.IsNullOrWhiteSpace(Suspect.Weight))
            {
                // This lets "72,5" be read as 72.5 under the invariant culture. The dot form is
                // written back to Suspect even if a later check fails. Text that is still not a
                // number shows an alert and fails the check.
                if(Suspect.Weight.Contains(","))
                {
                    Suspect.Weight = Suspect.Weight.Replace(',', '.');
                }
                double weight;
                if (!double.TryParse(Suspect.Weight, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out weight))
                {
                    UserDialogs.Instance.Alert("Please enter a valid weight", "Incorrect Weight");
                    return true;
                }
                // Exactly 600 passes.
                if (weight > 600)
                {
                    UserDialogs.Instance.Alert("Weight of a person cannot be more than 600", "Incorrect Weight");
                    return true;
                }
            }
            if (!string.IsNullOrWhiteSpace(Suspect.Height))
            {
                if (Suspect.Height.Contains(","))
                {
                    Suspect.Height = Suspect.Height.Replace(',', '.');
                }
                double height;
                if (!double.TryParse(Suspect.Height, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out height))
                {
                    UserDialogs.Instance.Alert("Please enter a valid height", "Incorrect Height");
                    return true;
                }
                // The value is in metres, so "1,85" becomes 1.85 and passes, while 185 is
                // rejected.
                if (height > 3)
                {
                    UserDialogs.Instance.Alert("Height of a person cannot be more than 3 meters", "Incorrect Height");
                    return true;
                }
            }
            #endregion

            #region Initialize boolians

            // Reached only when every check passes. Only the chosen identity document is kept, and
            // the other number is cleared.
            if (HasId)
                Suspect.PassportNumber = string.Empty;
            else
                Suspect.IdNumber = string.Empty;

                #endregion

            return false;
        }

        /// <summary>
        /// Matches the incident type Id, lowercased, against fixed values. Flags are only ever set
        /// to true here and never reset. Since the setters skip unchanged values, calling this
        /// twice without a new view model leaves the earlier flags in place.
        /// </summary>
        public void InitializationOfBooleans()
        {
            if (IncidentType.Id.ToString().ToLower().Equals("41b670ef-4c68-430d-b629-a7aa45b139f7")) //corruption
            {
                IsCorruption = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("0961a7cb-3605-46bb-9fe9-c0edf3f35d61")) //education
            {
                // School incidents hide the weapons, dogs/gang/schedule and comments sections.
                IsSchoolIncident = true;
                ShowWeapons = false;
                ShowDogsOrGangOrSchedule = false;
                ShowComments = false;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("f81cc421-1160-4574-81a2-a71af76f7728")) //drugabuseZZz
            {
                IsDrugAbuse = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("baca063e-00b0-42ef-bafe-476df3bfb07a")) //fraud
            {
                IsFraud = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("ac6d1089-1705-4eb3-89ab-e1b7f141868d")) //humantrafficking
            {
                IsHumanTraficking = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("e2dc446e-8292-44e5-a710-d04370c3a701")) //murder
            {
                IsMurder = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("dccd20c7-de0d-43ee-ae23-508172ed4147")) //other
            {
                IsOther = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("8d7e1b68-8d5d-43d0-93c8-c74fb4cb8ec8")) //possession
            {
                IsPossessionOfUnlicensedFirearm = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("b3022a2d-c956-4b89-95b5-7108bf5d8ce5")) //wanted
            {
                IsWantedOrFugitive = true;
                // Wanted or fugitive reports hide only the dogs/gang/schedule section. The
                // date-of-birth checks also skip this type.
                ShowDogsOrGangOrSchedule = false;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("b45812b1-7467-4328-88fd-43aae50efef8")) //theft
            {
                IsTheft = true;
            }
            if (IncidentType.Id.ToString().ToLower().Equals("d5930a1e-ec5b-42bf-89fb-390a558e1e69")) //sexual abuse
            {
                // Sexual abuse hides the same sections as education and makes the alias field
                // required.
                IsSexualAbuse = true;
                ShowWeapons = false;
                ShowDogsOrGangOrSchedule = false;
                ShowComments = false;
            }
        }
        #endregion

        public bool IsDrugAbuse { get { return _isDrugAbuse; } set { if (_isDrugAbuse == value) return; _isDrugAbuse = value; OnPropertyChanged(); } }

        public bool IsEducation { get { return _isEducation; } set { if (_isEducation == value) return; _isEducation = value; OnPropertyChanged(); } }

        public bool IsFraud { get { return _isFraud; } set { if (_isFraud == value) return; _isFraud = value; OnPropertyChanged(); } }

        public bool IsOther { get { return _isOther; } set { if (_isOther == value) return; _isOther = value; OnPropertyChanged(); } }

        public bool IsCorruption { get { return _isCorruption; } set { if (_isCorruption == value) return; _isCorruption = value; OnPropertyChanged(); } }

        public bool IsHumanTraficking { get { return _isHumanTraficking; } set { if (_isHumanTraficking == value) return; _isHumanTraficking = value; OnPropertyChanged(); } }

        public bool IsMurder { get { return _isMurder; } set { if (_isMurder == value) return; _isMurder = value; OnPropertyChanged(); } }

        public bool IsPossessionOfUnlicensedFirearm { get { return _isPossessionOfUnlicensedFirearm; } set { if (_isPossessionOfUnlicensedFirearm == value) return; _isPossessionOfUnlicensedFirearm = value; OnPropertyChanged(); } }

        public bool IsTheft { get { return _isTheft; } set { if (_isTheft == value) return; _isTheft = value; OnPropertyChanged(); } }

        public bool IsWantedOrFugitive { get { return _isWantedOrFugitive; } set { if (_isWantedOrFugitive == value) return; _isWantedOrFugitive = value; OnPropertyChanged(); } }

        public bool IsSchoolIncident { get { return _isSchoolIncident; } set { if (_isSchoolIncident == value) return; _isSchoolIncident = value; OnPropertyChanged(); } }
        public bool IsSexualAbuse { get { return _isSexualAbuse; } set { if (_isSexualAbuse == value) return; _isSexualAbuse = value; OnPropertyChanged(); } }
    }
}
