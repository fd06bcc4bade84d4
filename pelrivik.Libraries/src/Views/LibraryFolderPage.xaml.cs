/*
 * Code-behind for a folder list page that turns each search bar edit into a message. Empty text
 * sends "loadAllFolder" and any other text sends "searchFolderInput" with the keyword, so the
 * actual loading or filtering is done by the subscribers.
 */
using System;
using FormsToolkit;
using Xamarin.Forms;

namespace pelrivik.Libraries.Views
{
    public partial class LibraryFoldersPage : ContentPage
    {
        public LibraryFoldersPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void SearchBar_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            string keyword = "";
            // A null NewTextValue is treated as empty, so the Length check below cannot throw.
            if (e.NewTextValue != null) keyword = e.NewTextValue;
            if(keyword.Length == 0)
            {
                MessagingService.Current.SendMessage("loadAllFolder");
            }else
            {
                MessagingService.Current.SendMessage("searchFolderInput", keyword);
            }
        }
    }
}
