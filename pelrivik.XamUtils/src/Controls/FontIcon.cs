using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A glyph of the app's icon font, shown as a label.
    /// </summary>
    public class FontIcon : Label
    {
        public const string IconFontFamily = "icomoon";

        public FontIcon()
        {
            FontFamily = IconFontFamily;
        }
    }
}
