using System;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using pelrivik.Statics;
using Acr.UserDialogs;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Backs the emergency popup, which closes itself and then dials the police number.
    /// </summary>
    public class EmergencyPopUpMessagePageViewModel : PrismBaseViewModel
    {

		#region --- PUBLIC PROPERTIES ---
		DelegateCommand _CallingCommand;
        public DelegateCommand CallingCommand
		{
			get => _CallingCommand;
            set
			{
                if (Equals(_CallingCommand, value))
				{
					return;
				}
                _CallingCommand = value;
				OnPropertyChanged();
			}
		}

        #endregion

        #region --- PUBLIC METHODS ---
        public EmergencyPopUpMessagePageViewModel(INavigationService navigationService) : base(navigationService)
        {
			CallingCommand = new DelegateCommand(OnCallingCommand);
        }

		private async void OnCallingCommand()
		{
			// The popup is closed first so it is not left open behind the dialer.
			await _navigationService.PopupGoBackAsync();
            CallingService.OnCallCommand("08600 10111");
		}


        #endregion
    }
}
