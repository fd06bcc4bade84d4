// Stand-in for Prism 6.3's page navigation: navigates by URI ("Navigation/LoginPage?Logout=true",
// "/AppMasterDetailPage/Navigation/HomePage"), builds each page by its registered name, and tells
// pages and their view models about it (OnNavigatingTo, OnNavigatedFrom, OnNavigatedTo, Destroy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public interface IPageAware
    {
        Page Page { get; set; }
    }

    public interface IMasterDetailPageOptions
    {
        bool IsPresentedAfterNavigation { get; }
    }

    public abstract class PageNavigationService : INavigationService, IPageAware
    {
        /// <summary>True while this service pops a page itself, so the system-pop handler stays out.</summary>
        public static bool IsPopping => Popping;
        private static bool Popping;

        /// <summary>The page this service navigates from; null for the application's own service.</summary>
        public Page Page { get; set; }

        protected abstract Page CreatePage(string name);

        public Task<bool> NavigateAsync(string name, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return Navigate(name, parameters, useModalNavigation, animated);
        }

        public Task<bool> NavigateAsync(Uri uri, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return Navigate(uri.IsAbsoluteUri ? uri.AbsolutePath + uri.Query : uri.OriginalString, parameters, useModalNavigation, animated);
        }

        public async Task<bool> GoBackAsync(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                var page = Page ?? Application.Current.MainPage;
                var modal = useModalNavigation ?? !(page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1);
                var stack = modal ? page.Navigation.ModalStack : page.Navigation.NavigationStack;
                if (stack.Count == 0 || (!modal && stack.Count < 2))
                    return false;
                var previous = modal ? (stack.Count > 1 ? stack[stack.Count - 2] : Application.Current.MainPage) : stack[stack.Count - 2];
                Popping = true;
                var popped = modal ? await page.Navigation.PopModalAsync(animated) : await page.Navigation.PopAsync(animated);
                Popping = false;
                PageLifecycle.NavigatedFrom(popped, parameters ?? new NavigationParameters());
                PageLifecycle.NavigatedTo(PageLifecycle.Displayed(previous), parameters ?? new NavigationParameters());
                PageLifecycle.Destroy(popped);
                return true;
            }
            catch (Exception ex)
            {
                Popping = false;
                Console.Error.WriteLine($"[prism] going back failed: {ex}");
                return false;
            }
        }

        private async Task<bool> Navigate(string uri, NavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            try
            {
                var absolute = uri.StartsWith("/");
                var segments = new Queue<string>(uri.Trim('/').Split('/').Where(s => s.Length > 0));
                var from = absolute ? null : Page ?? Application.Current.MainPage;
                var oldRoot = Application.Current.MainPage;
                await Process(from, segments, parameters ?? new NavigationParameters(), useModalNavigation, animated);
                if (absolute && oldRoot != null && oldRoot != Application.Current.MainPage)
                    PageLifecycle.Destroy(oldRoot);
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"[prism] navigation to {uri} failed: {ex}");
                return false;
            }
        }

        private async Task Process(Page current, Queue<string> segments, NavigationParameters parameters, bool? useModal, bool animated)
        {
            if (segments.Count == 0)
                return;
            var segment = segments.Dequeue();
            var next = CreateSegmentPage(segment);
            var segmentParameters = Merge(parameters, segment);

            switch (current)
            {
                case null:
                    await Process(next, segments, parameters, useModal, animated);
                    await Perform(null, next, segmentParameters, () => Application.Current.MainPage = next);
                    break;
                case MasterDetailPage masterDetail when useModal != true:
                    await Process(next, segments, parameters, useModal, animated);
                    await Perform(masterDetail.Detail, next, segmentParameters, () =>
                    {
                        var old = masterDetail.Detail;
                        masterDetail.Detail = next;
                        masterDetail.IsPresented = (masterDetail as IMasterDetailPageOptions)?.IsPresentedAfterNavigation ?? false;
                        if (old != null)
                            PageLifecycle.Destroy(old);
                    });
                    break;
                case NavigationPage navigationPage when useModal != true:
                    // The pages after a navigation page's segment go onto its stack, as Prism does.
                    await Process(next, segments, parameters, false, animated);
                    await Perform(navigationPage.CurrentPage, next, segmentParameters, () => Push(navigationPage, next, animated));
                    break;
                default:
                    var container = current.Parent as NavigationPage;
                    var modal = useModal ?? container == null;
                    await Process(next, segments, parameters, useModal, animated);
                    // A page not yet on its navigation page's stack keeps the push until it is.
                    await Perform(current, next, segmentParameters, () => modal ? current.Navigation.PushModalAsync(next, animated)
                        : container == null ? Defer(current, next) : Push(container, next, animated));
                    break;
            }
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Page, List<Page>> Pending = new System.Runtime.CompilerServices.ConditionalWeakTable<Page, List<Page>>();

        private static Task Defer(Page page, Page next)
        {
            Pending.GetOrCreateValue(page).Add(next);
            return Task.CompletedTask;
        }

        private static async Task Push(NavigationPage navigationPage, Page page, bool animated)
        {
            PageLifecycle.WatchSystemPops(navigationPage);
            await navigationPage.PushAsync(page, animated);
            if (Pending.TryGetValue(page, out var pending))
            {
                Pending.Remove(page);
                foreach (var next in pending)
                    await Push(navigationPage, next, animated);
            }
        }

        private Page CreateSegmentPage(string segment)
        {
            var name = segment.Split('?')[0];
            return CreatePage(name) ?? throw new InvalidOperationException($"No page is registered for navigation under the name {name}.");
        }

        private static NavigationParameters Merge(NavigationParameters parameters, string segment)
        {
            var query = segment.Contains("?") ? segment.Substring(segment.IndexOf('?') + 1) : "";
            var merged = new NavigationParameters(query);
            foreach (var parameter in parameters)
                merged.Add(parameter.Key, parameter.Value);
            return merged;
        }

        private static async Task Perform(Page from, Page to, NavigationParameters parameters, Func<Task> action)
        {
            PageLifecycle.NavigatingTo(to, parameters);
            await action();
            if (from != null)
                PageLifecycle.NavigatedFrom(PageLifecycle.Displayed(from), parameters);
            PageLifecycle.NavigatedTo(to, parameters);
        }

        private static Task Perform(Page from, Page to, NavigationParameters parameters, Action action)
        {
            return Perform(from, to, parameters, () =>
            {
                action();
                return Task.CompletedTask;
            });
        }
    }

    /// <summary>
    /// Calls the navigation interfaces on a page and on its view model.
    /// </summary>
    public static class PageLifecycle
    {
        public static void NavigatingTo(Page page, NavigationParameters parameters) => Invoke<INavigatingAware>(page, a => a.OnNavigatingTo(parameters));

        public static void NavigatedFrom(Page page, NavigationParameters parameters) => Invoke<INavigatedAware>(page, a => a.OnNavigatedFrom(parameters));

        public static void NavigatedTo(Page page, NavigationParameters parameters) => Invoke<INavigatedAware>(page, a => a.OnNavigatedTo(parameters));

        /// <summary>
        /// Destroys the page, every page it holds and the view models of all of them.
        /// </summary>
        public static void Destroy(Page page)
        {
            if (page == null)
                return;
            foreach (var modal in page.Navigation.ModalStack.ToList())
                Destroy(modal);
            switch (page)
            {
                case NavigationPage navigationPage:
                    foreach (var child in navigationPage.Navigation.NavigationStack.Reverse().ToList())
                        Destroy(child);
                    break;
                case MasterDetailPage masterDetail:
                    Destroy(masterDetail.Detail);
                    Destroy(masterDetail.Master);
                    break;
                case MultiPage<Page> multiPage:
                    foreach (var child in multiPage.Children.ToList())
                        Destroy(child);
                    break;
            }
            Invoke<IDestructible>(page, d => d.Destroy());
        }

        /// <summary>
        /// The page shown for a container: a navigation page's top page, a master-detail's detail.
        /// </summary>
        public static Page Displayed(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage when navigationPage.CurrentPage != null:
                    return Displayed(navigationPage.CurrentPage);
                case MasterDetailPage masterDetail when masterDetail.Detail != null:
                    return Displayed(masterDetail.Detail);
                default:
                    return page;
            }
        }

        /// <summary>
        /// A page popped by the system back button gets the same calls as one popped by GoBackAsync.
        /// </summary>
        internal static void WatchSystemPops(NavigationPage navigationPage)
        {
            navigationPage.Popped -= OnSystemPopped;
            navigationPage.Popped += OnSystemPopped;
        }

        private static void OnSystemPopped(object sender, NavigationEventArgs e)
        {
            if (PageNavigationService.IsPopping)
                return;
            var parameters = new NavigationParameters();
            NavigatedFrom(e.Page, parameters);
            NavigatedTo(Displayed(((NavigationPage)sender).CurrentPage), parameters);
            Destroy(e.Page);
        }

        private static void Invoke<T>(Page page, Action<T> action) where T : class
        {
            if (page is T aware)
                action(aware);
            if (page?.BindingContext is T viewModel)
                action(viewModel);
        }
    }
}
