using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// The thin line that closes a card.
    /// </summary>
    public class FooterDivider : BoxView
    {
        public FooterDivider()
        {
            HeightRequest = 1;
            Color = Color.FromHex("#E6E6E6");
        }
    }
}
