using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// An entry in the app's own style; the platform renderer draws it.
    /// </summary>
    public class CustomEntry : Entry
    {
    }
}
