/*
 * Xamarin.Forms page whose constructor loads its XAML-defined layout via InitializeComponent.
 */
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.Views
{
    public partial class ZenreroProfilePage : ContentPage
    {
        public ZenreroProfilePage()
        {
            InitializeComponent();
        }
    }
}
