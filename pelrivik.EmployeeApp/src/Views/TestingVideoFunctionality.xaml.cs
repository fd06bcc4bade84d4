/*
 * Code-behind for a video test page that subscribes to SizeChanged after loading its XAML; the
 * handler reads the page's current Height and Width on each resize.
 */
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Views
{
    public partial class TestingVideoFunctionality : ContentPage
    {
        public TestingVideoFunctionality()
        {
            InitializeComponent();
            SizeChanged += TestingVideoFunctionality_SizeChanged;
        }

        private void TestingVideoFunctionality_SizeChanged(object sender, System.EventArgs e)
        {
            var height = Height;
            var width = Width;
        }
    }
}
