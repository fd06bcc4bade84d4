/*
 * Code-behind for a Xamarin.Forms page whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.UserProfileModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreaOfInterestPage : ContentPage
    {
        public AreaOfInterestPage()
        {
            // Creates the elements declared in the XAML; fields named there stay null until this
            // returns.
            InitializeComponent();
        }
    }
}
