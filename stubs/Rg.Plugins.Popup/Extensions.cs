// Stand-in for Rg.Plugins.Popup: the core imports its Extensions namespace and calls nothing in it.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
    }
}
