// Stand-in for Rg.Plugins.Popup's Extensions namespace: the core imports it and calls nothing in it.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
    }
}
