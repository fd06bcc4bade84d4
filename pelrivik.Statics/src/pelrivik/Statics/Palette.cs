using Xamarin.Forms;

namespace pelrivik.Statics
{
    /// <summary>
    /// The app's colours, shared by every page.
    /// </summary>
    public static class Palette
    {
        /// <summary>
        /// Parsed once when the type loads; being static readonly, they are changed here, not at
        /// run time.
        /// </summary>
        public static readonly Color PrimaryColor = Color.FromHex("#3F51B5");
        public static readonly Color PrimaryLightColor = Color.FromHex("#C5CAE9");
        /// <summary>
        /// The accent colour, used for highlights.
        /// </summary>
        public static readonly Color AccentColor = Color.FromHex("#E60000");
        public static readonly Color ButtonColor = Color.White;
        public static readonly Color DividerColor = Color.FromHex("#E6E6E6");
        public static readonly Color PrimaryTextColor = Color.FromHex("#212121");
        public static readonly Color SecondaryTextColor = Color.FromHex("#757575");
        public static readonly Color PageDefaultBackgroundColor = Color.FromHex("#F5F5F5");
        public static readonly Color EmptyListPlaceholderColor = Color.FromHex("#9E9E9E");
        public static readonly Color ListPageGroupingBackgroundColor = Color.FromHex("#EEEEEE");
        /// <summary>
        /// Uses the same hex as PrimaryColor, so grouping headers match the primary colour.
        /// </summary>
        public static readonly Color ListPageGroupingTextColor = Color.FromHex("#3F51B5");
    }
}
