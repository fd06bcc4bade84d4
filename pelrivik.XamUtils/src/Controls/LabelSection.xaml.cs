/*
 * Code-behind for a XAML section heading: the Text and FontSize bindable properties are copied
 * onto the named Section element whenever their change notice reaches OnPropertyChanged, with the
 * text upper-cased on iOS only.
 */
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    public partial class LabelSection : ContentView
    {
        /// <summary>
        /// Defaults to the empty string, so Section gets "" rather than null before any value is
        /// set.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(LabelSection), string.Empty);

        /// <summary>
        /// Defaults to 0 until a size is assigned.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(int), typeof(LabelSection), default(int));

        public LabelSection()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                if (string.Equals(Text, value)) return;
                SetValue(TextProperty, value);
                OnPropertyChanged(nameof(Text));
            }
        }

        public int FontSize
        {
            get { return (int)GetValue(FontSizeProperty); }
            set
            {
                if (FontSize == value) return;
                SetValue(FontSizeProperty, value);
                OnPropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Both SetValue and the setters' explicit OnPropertyChanged calls arrive here, so one
        /// assignment can copy the same value onto Section twice, which gives the same result.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TextProperty.PropertyName)
            {
                // ToUpperInvariant keeps the iOS casing independent of the device culture.
                Section.Text = (Device.OS == TargetPlatform.iOS) ? Text.ToUpperInvariant() : Text;
            }
            if (propertyName == FontSizeProperty.PropertyName)
            {
                Section.FontSize = FontSize;
            }
        }
    }
}
