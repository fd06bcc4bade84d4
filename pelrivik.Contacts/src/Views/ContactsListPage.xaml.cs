/*
 * Code-behind for a contacts list page that turns search bar edits into messages and loads
 * contacts on appearing when the view model's list is empty. Destroy releases the page by clearing
 * its binding context and content, then forcing a garbage collection.
 */
using System.Linq;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System;
using pelrivik.XamUtils.Services;
using FormsToolkit;
using pelrivik.Contacts.ViewModels;
using Microsoft.AppCenter.Crashes;

namespace pelrivik.Contacts.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContactsListPage : ContentPage, IDisposeablePage
	{
		public ContactsListPage()
		{
			InitializeComponent();
		}

		void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			var searchString = String.Empty;
			// A null or non-string value leaves the search empty, so clearing the bar asks for all
			// contacts.
			if (e.NewTextValue is string)
				searchString = (string)e.NewTextValue;
			if (searchString.Length == 0)
			{
				// Load all items
				MessagingService.Current.SendMessage("loadAllContacts");
			}
			else
			{
				MessagingService.Current.SendMessage<string>("ContactInput", searchString);
			}
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// Load failures are sent to crash reporting.
			try
			{
				// if current list is empty. Load all.
				var vm = BindingContext as ContactsListPageViewModel;
				if (vm != null)
				{
					if (!vm.List.Any())
					{
						await vm.LoadContacts();
					}
				}
			}
			catch (Exception exc)
			{
				Crashes.TrackError(exc);
			}
		}

		public void Destroy()
		{
			BindingContext = null;
			Content = null;

			// Gets all type managed objects ignoring all constrants.
			GC.Collect();
		}
	}
}
