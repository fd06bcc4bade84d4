/*
 * Xamarin.Forms page code-behind whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Beacons.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeaconHomePage : ContentPage
    {
        public BeaconHomePage()
        {
            // Creates the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
