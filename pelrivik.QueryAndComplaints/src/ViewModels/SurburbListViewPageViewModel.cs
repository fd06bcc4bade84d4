using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.MobileDTOs;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using System.Collections.Generic;
using System.Linq;
using FormsToolkit;
using pelrivik.XamUtils.Services;
using Acr.UserDialogs;
using System;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for the suburb picker; it loads the towns of one province and filters them by
    /// name while keeping the full list.
    /// </summary>
    public class SurburbListViewPageViewModel : PrismBaseViewModel
    {
        #region Properties

        private string selectedProvince;
        public string SelectedProvince { get { return this.selectedProvince; } set { if (this.selectedProvince == value) { return; } this.selectedProvince = value; this.OnPropertyChanged("SelectedProvince"); } }

        private Township selectedSurburb;
        public Township SelectedSurburb { get { return this.selectedSurburb; } set { if (object.Equals(this.selectedSurburb, value)) { return; } this.selectedSurburb = value; this.OnPropertyChanged("SelectedSurburb"); } }

        private List<Township> surburbs;

        public List<Township> Surburbs { get { return this.surburbs; } set { if (this.surburbs == value) { return; } this.surburbs = value; this.OnPropertyChanged("Surburbs"); } }

        bool _isBusy;

        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                OnPropertyChanged("isBusy");
            }
        }

        /// <summary>
        /// Keeps the full list loaded for the province, so clearing the filter restores every
        /// suburb without fetching again.
        /// </summary>
        private List<Township> unfilteredSurburbs;
        public List<Township> UnfilteredSurburbs { get { return this.unfilteredSurburbs; } set { if (this.unfilteredSurburbs == value) { return; } this.unfilteredSurburbs = value; this.OnPropertyChanged("UnfilteredSurburbs");  } }

        IDataService dataService;
        public IDataService _dataService { get { return this.dataService; } set { if (object.Equals(this.dataService, value)) return; dataService = value;  OnPropertyChanged("_dataService"); } }

        IUnityContainer unityContainer;
        public IUnityContainer _unityContainer { get { return this.unityContainer; } set { if (object.Equals(this.unityContainer, value)) return; unityContainer = value; OnPropertyChanged("_unityContainer"); } }

        DelegateCommand selectedItemCommand;
        public DelegateCommand SelectedItemCommand
        {
            get { return this.selectedItemCommand; }
            set
            {
                if (object.Equals(this.selectedItemCommand, value)) return;
                this.selectedItemCommand = value;
                this.OnPropertyChanged("SelectedItemCommand");
            }
        }

        DelegateCommand backButtonCommand;
        public DelegateCommand BackButtonCommand { get { return this.backButtonCommand; } set { if (object.Equals(this.backButtonCommand, value)) return; this.backButtonCommand = value; this.OnPropertyChanged("BackButtonCommand"); } }

        #endregion

        public SurburbListViewPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            this._unityContainer = unityContainer;
            this._dataService = this._unityContainer.Resolve<IDataService>();

            this.SelectedItemCommand = new DelegateCommand(OnSelectedItemCommand);
            this.BackButtonCommand = new DelegateCommand(OnBackButtonCommand);
        }

        private async void OnBackButtonCommand()
        {
            await this._navigationService.PopupGoBackAsync();
        }

        private async void OnSelectedItemCommand()
        {
            // Guards against a second tap starting another pop while the first one is still
            // running.
            if (isBusy)
                return;

            isBusy = true;

            NavigationParameters navparams = new NavigationParameters();
            // Assumes a suburb is selected; a null SelectedSurburb throws here before any
            // navigation happens.
            navparams.Add("selectedSurburb", this.SelectedSurburb.Name);

            await this._navigationService.PopupGoBackAsync(navparams, false); 

            isBusy = false;

            // Sent after the popup has closed, so subscribers get the name both as a navigation
            // parameter and as a message.
            MessagingService.Current.SendMessage<string>("selectedSurburb", this.SelectedSurburb.Name);
        }

        /// <summary>
        /// async void: Loading and the fetch run without the caller waiting, and the "province"
        /// parameter must be present or the lookup fails.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            UserDialogs.Instance.Loading("Loading...");
            base.OnNavigatingTo(parameters);

            this.SelectedProvince = (string)parameters["province"];
            this.Surburbs = await this._dataService.GetTowns(this.SelectedProvince);
            // Both properties refer to the same list until a filter creates a new one.
            this.UnfilteredSurburbs = this.Surburbs;

            UserDialogs.Instance.Loading().Dispose();
        }

        /// <summary>
        /// Case-insensitive substring match on the name, so "pre" matches "Pretoria". Blank text
        /// restores the full list; it is null until loading has finished.
        /// </summary>
        public void SurburbFiltering(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                this.Surburbs = UnfilteredSurburbs;
            else
                this.Surburbs = UnfilteredSurburbs.Where(e => e.Name.ToLower().Contains(text.ToLower())).ToList();
        }

    }
}
