using pelrivik.XamUtils;
using FFImageLoading.Forms;
using Prism.Mvvm;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        private bool _platformAndroid = false;
        private bool _platformIOS = false;

        /// <summary>
        /// Nothing on this page sets these flags; both stay false unless set from elsewhere.
        /// </summary>
        public bool PlatformAndroid
        {
            get { return _platformAndroid; }
            set
            {
                // Equal values return early so no PropertyChanged is raised for an unchanged
                // value.
                if (_platformAndroid == value) return;
                _platformAndroid = value;
                OnPropertyChanged(nameof(PlatformAndroid));
            }
        }

        public bool PlatformIOS
        {
            get { return _platformIOS; }
            set
            {
                if (_platformIOS == value) return;
                _platformIOS = value;
                OnPropertyChanged(nameof(PlatformIOS));
            }
        }

        public RegisterPage()
        {
            InitializeComponent();
            // The logo is chosen once, after InitializeComponent so registerIcon exists; an
            // edition matching neither name keeps the image with no Source.
            if (AppInfo.AppName.Equals(AppNames.MobileReporterApp))
            {
                registerIcon.Source = "mirirexredlogo.png";
            }
            else if (AppInfo.AppName.Equals(AppNames.FENDELIOApp))
            {
                registerIcon.Source = "fendelioRegisterIcon.png";
            }
        }
    }
}
