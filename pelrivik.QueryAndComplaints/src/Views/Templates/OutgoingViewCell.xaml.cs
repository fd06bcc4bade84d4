/*
 * Code-behind for the cell MessageSelector uses for outgoing messages; it only loads its XAML.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views.Templates
{
    public partial class OutgoingViewCell : ViewCell
    {
        public OutgoingViewCell()
        {
            InitializeComponent();
        }
    }
}
