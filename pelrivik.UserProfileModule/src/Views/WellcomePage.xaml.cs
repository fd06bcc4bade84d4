/*
 * Code-behind for a compiled XAML page that only builds its layout on construction.
 */
using Prism.Mvvm;
using Xamarin.Forms;


using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using pelrivik.Statics;

namespace pelrivik.UserProfileModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WellcomePage : ContentPage
    {
        public WellcomePage()
        {
            InitializeComponent();
        }
    }
}
