/*
 * Code-behind for a library list page that forwards search bar edits as messages and clears its
 * toolbar each time it appears. Empty or null text sends "loadAll" and other text sends
 * "searchInput" with the keyword, so the subscribers do the listing or filtering.
 */
using System;
using Xamarin.Forms;
using pelrivik.Libraries.ViewModels;
using pelrivik.Libraries.Models;
using Prism.Navigation;
using pelrivik.XamUtils.Helpers;
using pelrivik.Libraries.Helper;
using FormsToolkit;

namespace pelrivik.Libraries.Views
{
    public partial class LibraryListPage : ContentPage
    {
        #region Constructors

        public LibraryListPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Methods


        public async void UpdateToolbarItems()
        {
            // This removes every toolbar item, including any declared in XAML, so the page shows
            // none after each appearance.
            ToolbarItems.Clear();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string keyword = "";
            // Null text counts as empty, so the Length check cannot throw.
            if (e.NewTextValue != null) keyword = e.NewTextValue;
            if (keyword.Length == 0)
            {
                MessagingService.Current.SendMessage("loadAll");
            }
            else
            {
                MessagingService.Current.SendMessage("searchInput", keyword);
            }
        }

        

        #endregion
        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateToolbarItems();
        }
    }
}
