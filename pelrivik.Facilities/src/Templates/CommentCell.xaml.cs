/*
 * Code-behind for a reusable XAML view whose constructor only loads its declared layout.
 */
using pelrivik.Statics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrivik.XamUtils.Converters;

namespace pelrivik.Facilities.Templates
{
    public partial class CommentCell : ContentView
    {
        public CommentCell()
        {
            // Without this call the children declared in markup are never created.
            InitializeComponent();
        }
    }
}
