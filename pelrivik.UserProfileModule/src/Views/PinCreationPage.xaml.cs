using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using pelrivik.XamUtils.Behaviors;
namespace pelrivik.UserProfileModule.Views
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute (global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PinCreationPage : global::Xamarin.Forms.ContentPage
    {
        public PinCreationPage()
        {
            InitializeComponent();

            // Only Android sets the page BackgroundImage; other platforms keep the white
            // background unless handled below.
            if(Device.RuntimePlatform == "Android")
            {
                BackgroundImage = "OutsideBackground.png";
            }
            else if(Device.RuntimePlatform == "iOS")
            {
                // The XAML image starts hidden, so iOS shows it stretched by AspectFill to fill
                // the layout.
                imageInRelativeLayout.IsVisible = true;
            }
        }
    }
}
