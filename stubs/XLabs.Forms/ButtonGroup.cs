// Stand-in for XLabs.Forms' ButtonGroup: a row of buttons of which one is selected; -1 while none
// is.
using Xamarin.Forms;

namespace XLabs.Forms.Controls
{
    public class ButtonGroup : StackLayout
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(ButtonGroup), -1, BindingMode.TwoWay);

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }
    }
}
