/*
 * Code-behind for the tip-off terms and conditions page; it only loads the XAML.
 */
using Xamarin.Forms;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class TipOffTermsAndConditions : ContentPage
    {
        public TipOffTermsAndConditions()
        {
            InitializeComponent();
        }

    }
}
