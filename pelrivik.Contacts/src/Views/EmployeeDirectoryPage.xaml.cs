/*
 * Content page whose XAML-built UI is torn down by Destroy, which drops its binding context and
 * view tree, then forces a garbage collection.
 */
using pelrivik.XamUtils.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Contacts.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeDirectoryPage : ContentPage, IDisposeablePage
    {
        public EmployeeDirectoryPage()
        {
            InitializeComponent();
        }

        public void Destroy()
        {
            // Both references are cleared before the collection, so this page no longer holds its
            // view model or views.
            BindingContext = null;
            Content = null;
            System.GC.Collect();
        }
    }
}
