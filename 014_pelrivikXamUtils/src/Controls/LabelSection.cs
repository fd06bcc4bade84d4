using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// A card's section heading.
    /// </summary>
    public class LabelSection : Label
    {
        public LabelSection()
        {
            Margin = new Thickness(8);
            FontAttributes = FontAttributes.Bold;
        }
    }
}
