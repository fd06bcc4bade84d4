// Stand-in for Rg.Plugins.Popup's PopupNavigation: the stack of popups shown over the app; a
// popup pushed appears and one popped disappears, as on the phone.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new Navigation();

        private class Navigation : IPopupNavigation
        {
            private readonly List<PopupPage> _stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => _stack.ToList();

            /// <summary>
            /// Pushing the same page twice adds it twice here; Rg.Plugins.Popup throws
            /// InvalidOperationException.
            /// </summary>
            public Task PushAsync(PopupPage page, bool animate = true)
            {
                page.Parent = Application.Current;
                _stack.Add(page);
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                var page = _stack.LastOrDefault();
                if (page != null)
                {
                    _stack.Remove(page);
                    page.Parent = null;
                }
                return Task.CompletedTask;
            }
        }
    }
}
