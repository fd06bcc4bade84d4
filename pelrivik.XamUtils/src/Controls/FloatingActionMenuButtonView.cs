using System.Collections.Generic;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A floating action menu: its action buttons stacked in a corner of the page.
    /// </summary>
    public class FloatingActionMenuButtonView : StackLayout
    {
        public IList<View> Buttons => Children;

        public string ImageName { get; set; }

        public Color ColorNormal { get; set; }

        public Color ColorPressed { get; set; }

        public Color ColorRipple { get; set; }
    }
}
