using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// An entry drawn without its underline, beside an icon; the platform renderer drops the border.
    /// </summary>
    public class IconBorderlessEntry : Entry
    {
    }
}
