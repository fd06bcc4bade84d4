// Stand-in for Rg.Plugins.Popup's PopupPage and PopupNavigation: a stack of popup pages shown over
// the app's pages (the screen stand-in draws them on top, and its back key pops the last one).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static Contracts.IPopupNavigation Instance { get; } = new Stack();

        private sealed class Stack : Contracts.IPopupNavigation
        {
            private readonly List<PopupPage> _pages = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => _pages.ToList();

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                page.Parent = Application.Current;
                _pages.Add(page);
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                var page = _pages.LastOrDefault();
                if (page != null)
                {
                    _pages.Remove(page);
                    page.Parent = null;
                }
                return Task.CompletedTask;
            }
        }
    }
}
