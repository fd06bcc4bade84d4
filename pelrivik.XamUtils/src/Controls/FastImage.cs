using FFImageLoading.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// An image loaded and cached by FFImageLoading.
    /// </summary>
    public class FastImage : CachedImage
    {
    }
}
