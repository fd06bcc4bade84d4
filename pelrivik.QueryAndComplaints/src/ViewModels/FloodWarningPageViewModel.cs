using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.SmartService.ReporterApp.Models;
using pelrivik.Statics;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// The flood warnings per community, fetched afresh on opening; opening the page clears the
    /// flood badge and tapping a warning marks it seen.
    /// </summary>
    public class FloodWarningPageViewModel : PrismBaseViewModel
    {
        private readonly IDataService _dataService;
        private List<FloodWarning> _warnings;
        private FloodWarning _selectedItem;

        public FloodWarningPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _dataService = unityContainer.Resolve<IDataService>();
            ItemTappedCommand = new DelegateCommand(OnItemTapped);
            Title = "Flood warnings";
        }

        public List<FloodWarning> Warnings
        {
            get { return _warnings; }
            set { SetProperty(ref _warnings, value); }
        }

        public FloodWarning SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value); }
        }

        public DelegateCommand ItemTappedCommand { get; }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            // Sync first, then read, so the list holds what was just fetched.
            await _dataService.SynchronizeFloodWarningsAsync();
            Warnings = await _dataService.GetFloodWarningsAsync();
            // The badge is cleared only after both awaits finish.
            SheshaAppSettings.FloodBadge = 0;
        }

        private async void OnItemTapped()
        {
            // A warning already marked viewed is not saved again.
            if (SelectedItem == null || SelectedItem.Viewed)
                return;
            // Set before saving so that UpdateViewedStatus stores the new state.
            SelectedItem.Viewed = true;
            await _dataService.UpdateViewedStatus(SelectedItem);
        }
    }
}
