/*
 * A tabbed page of incident pages. When navigation to it begins, it passes its own view model's
 * navigation service to each child page's view model so the child pages can navigate. It also
 * keeps the injected Unity container in a field.
 */
using System;
using pelrivik.QueryAndComplaints.ViewModels;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using Prism.Navigation;
using FFImageLoading.Forms;


namespace pelrivik.QueryAndComplaints.Views
{
    public partial class IncidentsTabPage : TabbedPage, INavigationAware
    {
        IUnityContainer _container;
        public IncidentsTabPage(IUnityContainer container)
        {
            try
            {
                _container = container;
                InitializeComponent();
            
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
           
        }

        /// <summary>
        /// Runs for every child in Children. A child whose binding context is not a
        /// PrismBaseViewModel is skipped by the null-conditional call.
        /// </summary>
        public void OnNavigatingTo(NavigationParameters parameters)
        {
            foreach (var child in Children)
            {
                var viewModel = this?.BindingContext as IncidentsTabPageViewModel;
                (child?.BindingContext as PrismBaseViewModel)?.SetNavigationService(viewModel.NavigationService);
            }
        }

        public class TabbedPageModel
        {
            public string PageName { get; set; }
            public int TabNumber { get; set; }
        }
    }
}
