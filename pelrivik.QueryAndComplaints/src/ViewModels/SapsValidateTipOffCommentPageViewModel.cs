using System;
using Prism.Commands;
using pelrivik.Statics;
using Prism.Navigation;
using pelrivik.XamUtils;
using pelrivik.XamUtils.Reposiory.Model;
using FormsToolkit;
using pelrivik.XamUtils.Settings;
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.Services;
using Prism.Services;
using Microsoft.Practices.Unity;
using pelrivik.SmartService.MobileDTOs;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Looks up a tip-off by reference number and, if found, opens its comments.
    /// </summary>
    public class SapsValidateTipOffCommentPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        private DelegateCommand validateTipOff;

        private string tipOffReferenceNumber;

        private IDataService dataService;
        private IUnityContainer unityContainer;

        public DelegateCommand ValidateTipOff
        {
            get { return validateTipOff; }
            set
            {
                if (Equals(validateTipOff, value))
                    return;
                validateTipOff = value;
                OnPropertyChanged();
            }
        }

        public string TipOffReferenceNumber
        {
            get { return tipOffReferenceNumber; }
            set
            {
                if (string.Equals(tipOffReferenceNumber, value, StringComparison.Ordinal))
                    return;
                tipOffReferenceNumber = value;
                OnPropertyChanged();
            }
        }


        public IDataService _dataService
        {
            get { return dataService; }
            set
            {
                if (Equals(dataService, value))
                    return;
                dataService = value;
                OnPropertyChanged();
            }
        }

        public IUnityContainer _unityContainer
        {
            get { return unityContainer; }
            set
            {
                if (Equals(unityContainer, value))
                    return;
                unityContainer = value;
                OnPropertyChanged();
            }
        }

        public SapsValidateTipOffCommentPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(
          navigationService
          )
        {
            _unityContainer = unityContainer;

            ValidateTipOff = new DelegateCommand(OnValidateTipOff);
            _dataService = unityContainer.Resolve<IDataService>();
        }


        private async void OnValidateTipOff()
        {
            // Blank or whitespace input is rejected before any lookup or loading dialog is shown.
            if (string.IsNullOrWhiteSpace(TipOffReferenceNumber))
            {
                UserDialogs.Instance.Alert("Reference number is required");
                return;
            }

            UserDialogs.Instance.ShowLoading("Searching  for " + TipOffReferenceNumber);

            // Any exception from the lookup escapes this async void handler and leaves the loading
            // dialog showing.
            var incident = await _dataService.GetIncidentId(TipOffReferenceNumber);

            // A null incident and one with an empty RefNo are both treated as not found.
            if (!string.IsNullOrWhiteSpace(incident?.RefNo))
            {
                var navparams = new NavigationParameters();
                // The typed reference number is passed along with the incident, so the comments
                // page receives the user's input text, not RefNo.
                navparams.Add("referenceNo", TipOffReferenceNumber);
                navparams.Add("incident", incident);
                await _navigationService.NavigateAsync("TipOffCommentsPage", navparams);

                // Loading is hidden only after navigation finishes, keeping the dialog over the
                // transition.
                UserDialogs.Instance.HideLoading();
            }
            else
            {
                UserDialogs.Instance.Alert("Sorry couldn't find the reference number provided");
                UserDialogs.Instance.HideLoading();
                return;
            }
        }
    }
}
