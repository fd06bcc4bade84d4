using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.Statics;
using Acr.UserDialogs;

namespace pelrivik.QueryAndComplaints.ViewModels
{
    /// <summary>
    /// View model for choosing between making a suggestion and logging an incident.
    /// </summary>
    public class CategoryPickerPageViewModel : PrismBaseViewModel
    {
        private IUnityContainer m_unityContainer;

        private IUnityContainer _unityContainer
        {
            get => m_unityContainer;
            set
            {
                if (object.Equals(m_unityContainer, value))
                    return;

                m_unityContainer = value;
                OnPropertyChanged();
            }
        }

        private List<string> _gategories;

        public List<string> Gategories
        {
            get { return _gategories; }
            set
            {
                if (object.Equals(_gategories, value))
                    return;

                _gategories = value;
                OnPropertyChanged();
            }
        }


        private DelegateCommand<string> m_selectedCategory;

        public DelegateCommand<string> SelectedCategory
        {
            get => m_selectedCategory;
            set
            {
                if (object.Equals(m_selectedCategory, value))
                    return;

                m_selectedCategory = value;
                OnPropertyChanged();
            }
        }


        public CategoryPickerPageViewModel(INavigationService navigationService, IUnityContainer unityContainer)
            : base(navigationService)
        {
            SelectedCategory = new DelegateCommand<string>(OnSelectedCategory);
        }

        private async void OnSelectedCategory(string categoryName)
        {
            UserDialogs.Instance.Loading("Loading ...");

            // The comparison is exact and case-sensitive against the list text, so any other
            // value, including a changed label, goes to the incident picker. A null name throws
            // here.
            if (categoryName.Equals("Make a suggestion"))
            {

                await _navigationService.NavigateAsync("SuggestionPage");
            }
            else
            {
                await _navigationService.NavigateAsync("HierarchyIncidentTypePickerPage");
            }

            // The loading dialog is closed only after navigation completes; if navigation throws,
            // it stays open.
            UserDialogs.Instance.Loading().Dispose();

        }



        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);

            // The list is rebuilt on each navigation to the page, and its texts must match the
            // branch in OnSelectedCategory.
            Gategories = new List<string>()
            {
                "Make a suggestion",
                "Log an incident",
            };

        }

    }
}
