/*
 * Code-behind for the cell MessageSelector uses for incoming messages; it only loads its XAML.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public partial class IncomingViewCell : ViewCell
    {
        public IncomingViewCell()
        {
            InitializeComponent();
        }
    }
}
