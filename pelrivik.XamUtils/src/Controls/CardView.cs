using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// Frame with no padding; on iOS the shadow, outline and background are cleared so the card
    /// draws flat.
    /// </summary>
    public class CardView : Frame
    {
        public CardView()
        {
            this.Padding = 0;
            if (Device.OS == TargetPlatform.iOS || Device.OS ==TargetPlatform.iOS)
            {
                this.HasShadow = false;
                this.OutlineColor = Color.Transparent;
                this.BackgroundColor = Color.Transparent;
            }
        }      
    }
}
