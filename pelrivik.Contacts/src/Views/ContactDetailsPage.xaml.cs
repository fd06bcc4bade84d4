/*
 * Code-behind for a content page whose layout comes from compiled XAML; the constructor only loads
 * that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;
using Prism.Logging;
using Prism.Events;
using Prism.Unity;
using Microsoft.Practices.Unity;

namespace pelrivik.Contacts.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactDetailsPage : ContentPage
	{
		public ContactDetailsPage ()
		{
			// Builds the controls declared in the page's XAML, so it must run before any of them
			// are used.
			InitializeComponent ();
		}
	}
}
