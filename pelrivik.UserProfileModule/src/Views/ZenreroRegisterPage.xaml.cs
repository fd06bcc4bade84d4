/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its XAML-defined layout.
 */
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.Views
{
    public partial class ZenreroRegisterPage : ContentPage
    {
        public ZenreroRegisterPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
