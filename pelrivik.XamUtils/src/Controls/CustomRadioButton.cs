using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// One choice of a BindableRadioGroup: a button that is checked or not.
    /// </summary>
    public class CustomRadioButton : Button
    {
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CustomRadioButton), false);

        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }
    }
}
