using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A count in a coloured round box, as on a menu item or tile.
    /// </summary>
    public class Badge : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Badge), null, propertyChanged: (b, o, n) => ((Badge)b)._label.Text = (string)n);
        public static readonly BindableProperty BoxColorProperty = BindableProperty.Create(nameof(BoxColor), typeof(Color), typeof(Badge), Color.Red, propertyChanged: (b, o, n) => ((Badge)b).BackgroundColor = (Color)n);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Badge), 12d, propertyChanged: (b, o, n) => ((Badge)b)._label.FontSize = (double)n);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Badge), FontAttributes.None, propertyChanged: (b, o, n) => ((Badge)b)._label.FontAttributes = (FontAttributes)n);
        public static readonly BindableProperty BadgeSizeProperty = BindableProperty.Create(nameof(BadgeSize), typeof(double), typeof(Badge), 20d, propertyChanged: (b, o, n) => ((Badge)b).ApplySize());
        public static readonly BindableProperty LabelMarginProperty = BindableProperty.Create(nameof(LabelMargin), typeof(Thickness), typeof(Badge), default(Thickness), propertyChanged: (b, o, n) => ((Badge)b)._label.Margin = (Thickness)n);

        private readonly Label _label = new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public Badge()
        {
            // With no padding the label fills the whole box, so its centring centres the text in
            // the badge.
            Padding = 0;
            HasShadow = false;
            // Change callbacks run only when a value differs from its default, so the defaults for
            // colour and font size are applied here by hand. Text, FontAttributes and LabelMargin
            // defaults already match the label's own.
            BackgroundColor = BoxColor;
            _label.FontSize = FontSize;
            Content = _label;
            // BadgeSize's default of 20 also needs applying by hand, for the same reason.
            ApplySize();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Color BoxColor
        {
            get { return (Color)GetValue(BoxColorProperty); }
            set { SetValue(BoxColorProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public FontAttributes FontAttributes
        {
            get { return (FontAttributes)GetValue(FontAttributesProperty); }
            set { SetValue(FontAttributesProperty, value); }
        }

        public double BadgeSize
        {
            get { return (double)GetValue(BadgeSizeProperty); }
            set { SetValue(BadgeSizeProperty, value); }
        }

        public Thickness LabelMargin
        {
            get { return (Thickness)GetValue(LabelMarginProperty); }
            set { SetValue(LabelMarginProperty, value); }
        }

        private void ApplySize()
        {
            // Width and height are both set to BadgeSize, so the box is always square.
            WidthRequest = HeightRequest = BadgeSize;
            // Half the side turns the square into a circle. For example, BadgeSize 20 gives a
            // radius of 10.
            CornerRadius = (float)(BadgeSize / 2);
        }
    }
}
