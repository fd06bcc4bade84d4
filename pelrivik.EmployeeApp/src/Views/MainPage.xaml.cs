/*
 * Code-behind for MainPage that only loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.Views
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
