using Prism.Commands;
using Prism.Navigation;
using System;
using Microsoft.Practices.Unity;
using pelrivik.Statics;

namespace pelrivik.EmployeeApp.Models
{
    public class IntroModel : PrismBaseViewModel
    {
        private string _imageSource;
        private string _description;
        private string _buttonText;
        private DelegateCommand _buttonCommand;

        public IntroModel(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// Each setter compares ordinally and returns early on an equal value, so OnPropertyChanged
        /// fires only on a real change and bindings get no redundant notifications.
        /// </summary>
        public string ImageSource { get { return _imageSource; } set { if (string.Equals(_imageSource, value, StringComparison.Ordinal)) return; _imageSource = value; OnPropertyChanged(); } }
        public string Description { get { return _description; } set { if (string.Equals(_description, value, StringComparison.Ordinal)) return; _description = value; OnPropertyChanged(); } }
        public string ButtonText { get { return _buttonText; } set { if (string.Equals(_buttonText, value, StringComparison.Ordinal)) return; _buttonText = value; OnPropertyChanged(); } }
        /// <summary>
        /// The command uses Equals, so assigning the same instance raises no notification.
        /// </summary>
        public DelegateCommand ButtonCommand { get { return _buttonCommand; } set { if (Equals(_buttonCommand, value)) return; _buttonCommand = value; OnPropertyChanged(); } }
    }
}
