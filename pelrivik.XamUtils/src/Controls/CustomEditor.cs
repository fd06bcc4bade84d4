using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A multi-line text box showing its placeholder while empty.
    /// </summary>
    public class CustomEditor : Editor
    {
    }
}
