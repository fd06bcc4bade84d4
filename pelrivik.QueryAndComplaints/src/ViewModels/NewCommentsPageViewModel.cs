/*
 * Collects a comment, optionally with a photo, and hands it back to the page that opened this one.
 * OnNavigatingTo reads the subscriberId message key and an optional image path from the navigation
 * parameters. SubmitCommand checks connectivity, navigates back, then sends either the text or a
 * text-and-image model under that key and sets a matching static flag on
 * IncidentDetailsPageViewModel. Destroy unsubscribes that key and releases the image.
 */
using pelrivik.QueryAndComplaints.AppModels;
using pelrivik.SmartService.MobileDTOs;
using Microsoft.Practices.Unity;
using Plugin.Connectivity;
using Prism.Commands;
using Prism.Navigation;
using System;
using pelrivik.Statics;
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    public class NewCommentsPageViewModel : PrismBaseViewModel, INavigatingAware,IDestructible
    {
        /// <summary>
        /// Message key supplied by the opening page; both the outgoing message and the unsubscribe
        /// in Destroy use it.
        /// </summary>
        string subscriberId;
        public NewCommentsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {
            SubmitCommand = new DelegateCommand(OnSubmitCommand);
            // Starts with a placeholder picture; OnNavigatingTo swaps the supplied photo into this
            // same Image object.
            Image = new Image() { Source = "user_profile.png" };
        }


        public bool HasImage
        {
            get => _hasImage;

            set
            {
                if (_hasImage == value) return;
                _hasImage = value;
                OnPropertyChanged(nameof(HasImage));
            }
        }
        public string Text
        {
            get => _text;

            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        public Image Image
        {
            get => _image;

            set
            {
                if (Equals(_image, value)) return;
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        public string ImagePath
        {
            get => _imagePath;

            set
            {
                if (string.Equals(_imagePath, value, StringComparison.Ordinal)) return;
                _imagePath = value;
                OnPropertyChanged(nameof(ImagePath));
            }
        }

        public DelegateCommand SubmitCommand
        {
            get
            {
                return _submitCommand;
            }

            set
            {
                if (Equals(_submitCommand, value))
                    return;
                _submitCommand = value;
                OnPropertyChanged(nameof(SubmitCommand));
            }
        }

        #region Public Methods
        public void Destroy()
        {
            FormsToolkit.MessagingService.Current.Unsubscribe(subscriberId);
            Image = null;
        }
        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            subscriberId = ((string)parameters["subscriberId"]);
            var imagePath = (string)parameters["image"];
            var comment = (Comment)parameters["comment"];
            // Only a supplied image path switches the page into photo mode; without one, HasImage
            // stays false and submitting sends plain text.
            if (imagePath != null)
            {
                ImagePath = imagePath;
                HasImage = true;
                Image.Source = ImageSource.FromFile(imagePath);

            }
            base.OnNavigatingTo(parameters);
           
        }

        private async void OnSubmitCommand()
        {
            // With no connection the user gets a toast and stays on this page, and nothing is
            // sent.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("No internet");
                return;
            }

            // Navigation back is awaited first, so the message reaches the opener only after the
            // back navigation has completed.
            await _navigationService.GoBackAsync();

            // The payload type depends on HasImage: a MessagingServiceIMageModel holding the text
            // and path, or the text string alone.
            if (HasImage)
            {
                var content = new MessagingServiceIMageModel()
                {
                    Text = Text,
                    ImagePath = ImagePath
                };
                IncidentDetailsPageViewModel.newPhoto = true;
                FormsToolkit.MessagingService.Current.SendMessage(this.subscriberId, content);
            }
            else
            {
                IncidentDetailsPageViewModel.newComment = true;
                FormsToolkit.MessagingService.Current.SendMessage(this.subscriberId, Text);
            }
        }

        bool _hasImage;
        string _text;
        Image _image;
        string _imagePath;
        DelegateCommand _submitCommand;
        #endregion

    }
}
