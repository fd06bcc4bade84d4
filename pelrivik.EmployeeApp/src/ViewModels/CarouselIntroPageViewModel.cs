/*
 * Drives a three-step intro carousel. The constructor fills IntroInfo with fixed pages and sets
 * the first button label. NextCommand then advances Position and copies that page's ButtonText
 * until the last page is reached. On the last page it records the intro as seen and navigates
 * back. Position and ButtonText are the view-facing state that OnNextCommand keeps in step, and
 * IntroInfo must be filled before the command runs, since the bounds check reads its Count. Each
 * property setter raises change notification only when the new value differs from the stored one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Acr.UserDialogs;
using pelrivik.EmployeeApp.Models;
using pelrivik.EmployeeApp.Views;
using pelrivik.XamUtils.Helpers;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.Statics;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.ViewModels
{

    public class CarouselIntroPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        #region Constructors

        /// <summary>
        /// The base constructor runs first, so _navigationService is already set when GetData hands
        /// it to each IntroModel.
        /// </summary>
        public CarouselIntroPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            // GetData fills IntroInfo and ButtonText before the command exists, so OnNextCommand
            // never sees a null IntroInfo when it reads Count.
            GetData();

            NextCommand = new DelegateCommand(OnNextCommand);

            // _position already defaults to 0, so this assignment hits the equality check and
            // raises no change notification.
            Position = 0;
        }

        #endregion

        #region Properties

        private int _position;

        /// <summary>
        /// Property that stores passed in position
        /// </summary>
        public int Position
        {
            get => _position;
            set
            {
                if (_position == value)
                    return;

                _position = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _nextCommand;

        /// <summary>
        /// Command that moves to the next intro page
        /// </summary>
        public DelegateCommand NextCommand
        {
            get => _nextCommand;
            set
            {
                if (Equals(_nextCommand, value))
                    return;

                _nextCommand = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<IntroModel> _introInfo;

        /// <summary>
        /// List of Content
        /// </summary>
        public ObservableCollection<IntroModel> IntroInfo
        {
            get => _introInfo;
            set
            {
                if (Equals(_introInfo, value))
                    return;

                _introInfo = value;
                OnPropertyChanged();
            }
        }

        private IntroModel _pageInformation;

        /// <summary>
        /// Content binded to page consisting of Title, Ion and Description
        /// </summary>
        public IntroModel PageInformation
        {
            get => _pageInformation;
            set
            {
                if (Equals(_pageInformation, value))
                    return;

                _pageInformation = value;
                OnPropertyChanged();
            }
        }

        private string _buttonText;

        /// <summary>
        /// Button text which is binded to Control
        /// </summary>
        public string ButtonText
        {
            get => _buttonText;
            set
            {
                // Ordinal comparison means labels that differ only by case, such as "Done" and
                // "DONE", still count as a change.
                if (String.Equals(_buttonText, value, StringComparison.Ordinal))
                    return;

                _buttonText = value;
                OnPropertyChanged();
            }
        }

        private int _rowsConsumedCount;

        /// <summary>
        /// Property that stores number of rows consumed by introview
        /// </summary>
        public int RowsConsumedCount
        {
            get => _rowsConsumedCount;
            set
            {
                if (_rowsConsumedCount == value)
                    return;

                _rowsConsumedCount = value;
                OnPropertyChanged();
            }
        }

        private double _introImageSize;

        /// <summary>
        /// Intro image dynamic width and height
        /// </summary>
        public double IntroImageSize
        {
            get => _introImageSize;
            set
            {
                if (_introImageSize == value)
                    return;

                _introImageSize = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Switch Control for NextCommand and to perform Decision making actions
        /// </summary>
        private async void OnNextCommand()
        {
            // With three pages, Count - 1 is 2. From Position 0 a tap moves to 1 (label "NEXT"),
            // the next tap moves to 2 (label "DONE"), and a tap on page 2 takes this branch.
            if (Position == IntroInfo.Count - 1)
            {
                // The loading dialog stays up until the using block disposes it, which happens
                // after the back navigation has been awaited.
                using (UserDialogs.Instance.Loading(null, null, null, true, null))
                {
                    // In either branch the sawIntroPages flag is written before GoBackAsync, so it
                    // is stored even if the navigation itself fails.
                    if (LocalSettingsHelper.LoggedInUser != null)
                    {
                        LocalSettingsHelper.Set("sawIntroPages", true);
                        await _navigationService.GoBackAsync();
                    }
                    else
                    {
                        {
                            LocalSettingsHelper.Set("sawIntroPages", true);
                            await _navigationService.GoBackAsync();
                        }
                    }
                }
            }
            else
            {
                Position += 1;
                // Skip(Position).FirstOrDefault() returns the page at the new Position. For
                // Position 1 that is the "Beacons" page with label "NEXT".
                ButtonText = IntroInfo.Skip(Position).FirstOrDefault().ButtonText;
            }
        }
        /// <summary>
        /// Builds the static intro content passed to the UI
        /// </summary>
        public void GetData()
        {
            // The last entry's ButtonText is the label shown once OnNextCommand reaches the final
            // page.
            var dataSet = new List<IntroModel>()
            {
                new IntroModel(_navigationService)
                {
                    Title = "Welcome",
                    ButtonText = "NEXT",
                    Description = "Welcome to the Mirirex Business Customer Engagemenet App, your guide to the 2018 ITU.",
                    ImageSource = "speaker.png",
                },
                new IntroModel(_navigationService)
                {
                    Title = "Beacons",
                    ButtonText = "NEXT",
                    Description = "We use beacon based technology in order to allow you to interact with our various installations and content through the event.",
                    ImageSource =  "beacon.png",
                },
                new IntroModel(_navigationService)
                {
                    Title = "Location",
                    ButtonText = "DONE",
                    Description = "In order to give you the best event experience we will need you to grant us permission to access your current location.",
                    ImageSource = "handline.png",
                }
            };

            // Takes the first page's label ("NEXT") because Position starts at 0.
            ButtonText = dataSet.FirstOrDefault().ButtonText;

            // Built from the complete list in one step, so bindings see a single IntroInfo change
            // rather than one event per added item.
            IntroInfo = new ObservableCollection<IntroModel>(dataSet);
        }
        #endregion
    }

}
