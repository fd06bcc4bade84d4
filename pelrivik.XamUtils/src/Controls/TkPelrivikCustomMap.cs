using TK.CustomMap;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// The app's custom map; DontShowCallout tells its renderer to keep pin callouts closed.
    /// </summary>
    public class TkPelrivikCustomMap : TKCustomMap
    {
        public static readonly BindableProperty DontShowCalloutProperty = BindableProperty.Create(nameof(DontShowCallout), typeof(bool), typeof(TkPelrivikCustomMap), false);

        public bool DontShowCallout
        {
            get { return (bool)GetValue(DontShowCalloutProperty); }
            set { SetValue(DontShowCalloutProperty, value); }
        }
    }
}
