using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A round action button with an icon and a label beside it; tapping it runs its command.
    /// </summary>
    public class FloatingActionButtonView : Button
    {
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(FloatingActionButtonView), null,
            propertyChanged: (b, o, n) => ((FloatingActionButtonView)b).Text = (string)n);

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public string ImageName { get; set; }

        public Color ColorNormal { get; set; }

        public Color ColorPressed { get; set; }

        public Color ColorRipple { get; set; }
    }
}
