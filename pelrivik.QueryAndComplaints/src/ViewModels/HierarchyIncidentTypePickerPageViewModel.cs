using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.Statics;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// Picks an incident type through its categories: a category opens the page again on its
    /// sub-categories, a category with none is the type, which goes to the report form.
    /// </summary>
    public class HierarchyIncidentTypePickerPageViewModel : PrismBaseViewModel
    {
        private readonly IDataService _dataService;
        private List<HierarchicalItem> _items;
        private HierarchicalItem _selectedItem;

        public HierarchyIncidentTypePickerPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _dataService = unityContainer.Resolve<IDataService>();
            ItemSelectedCommand = new DelegateCommand(OnItemSelected);
            Title = "Log an incident";
        }

        public List<HierarchicalItem> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public HierarchicalItem SelectedItem
        {
            get { return _selectedItem; }
            set { SetProperty(ref _selectedItem, value); }
        }

        public DelegateCommand ItemSelectedCommand { get; }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // With no parentId this is the top level: only the items whose ParentId is empty.
            var parentId = parameters.GetValue<string>("parentId");
            // Without a title parameter, the title set in the constructor stays.
            if (parameters.ContainsKey("title"))
                Title = parameters.GetValue<string>("title");
            Items = string.IsNullOrEmpty(parentId)
                ? (await _dataService.GetHierarchicalItemsList()).Where(e => string.IsNullOrEmpty(e.ParentId)).ToList()
                : await _dataService.GetHierarchicalItemsList(parentId);
        }

        private async void OnItemSelected()
        {
            var item = SelectedItem;
            if (item == null)
                return;
            var navparams = new NavigationParameters();
            // An item counts as a category when it has children; the check queries the service on
            // every selection.
            if ((await _dataService.GetHierarchicalItemsList(item.Id)).Any())
            {
                // The same page is pushed again, with this item as the parent and its name as the
                // title.
                navparams.Add("parentId", item.Id);
                navparams.Add("title", item.Name);
                await _navigationService.NavigateAsync("HierarchyIncidentTypePickerPage", navparams);
            }
            else
            {
                // A leaf is the incident type itself and is passed whole to the report form.
                navparams.Add("hierarchyIncidentType", item);
                await _navigationService.NavigateAsync("ReportIncidentPage", navparams);
            }
        }
    }
}
