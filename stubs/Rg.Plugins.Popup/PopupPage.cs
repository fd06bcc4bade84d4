// Stand-in for Rg.Plugins.Popup's PopupPage: a page shown over the current one (the screen draws
// the popups above the page).
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}
