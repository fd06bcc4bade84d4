/*
 * Code-behind for a content view whose only work is loading its XAML.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public partial class commentCell : ContentView
    {
        public commentCell()
        {
            InitializeComponent();
        }
    }
}
