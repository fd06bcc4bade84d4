// Stand-in for pelrivik.SpotNews' AdaptiveToolbar, the title bar a page draws itself: the page's
// title, a busy indicator while syncing and, when IsHamburger, a button that opens the side menu
// of the master-detail page it stands in.
using Xamarin.Forms;

namespace pelrivik.SpotNews.ViewModels.Templates
{
    public class AdaptiveToolbar : ContentView
    {
        public static readonly BindableProperty IsSyncingProperty = BindableProperty.Create(nameof(IsSyncing), typeof(bool), typeof(AdaptiveToolbar), false);
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(AdaptiveToolbar), null);
        public static readonly BindableProperty IsHamburgerProperty = BindableProperty.Create(nameof(IsHamburger), typeof(bool), typeof(AdaptiveToolbar), true);

        public AdaptiveToolbar()
        {
            var menu = new Button { Text = "Menu" };
            menu.SetBinding(IsVisibleProperty, new Binding(nameof(IsHamburger), source: this));
            menu.Clicked += (sender, e) =>
            {
                for (Element element = this; element != null; element = element.Parent)
                    if (element is MasterDetailPage page)
                    {
                        page.IsPresented = true;
                        return;
                    }
            };
            var title = new Label();
            title.SetBinding(Label.TextProperty, new Binding(nameof(PageTitle), source: this));
            var syncing = new ActivityIndicator();
            syncing.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsSyncing), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { menu, title, syncing } };
        }

        public bool IsSyncing
        {
            get { return (bool)GetValue(IsSyncingProperty); }
            set { SetValue(IsSyncingProperty, value); }
        }

        public string PageTitle
        {
            get { return (string)GetValue(PageTitleProperty); }
            set { SetValue(PageTitleProperty, value); }
        }

        public bool IsHamburger
        {
            get { return (bool)GetValue(IsHamburgerProperty); }
            set { SetValue(IsHamburgerProperty, value); }
        }
    }
}
