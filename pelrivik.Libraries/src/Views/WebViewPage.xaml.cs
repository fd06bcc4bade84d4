/*
 * Shows a web page inside a Prism-navigated Xamarin.Forms page: on arrival it reads a url and
 * title from the navigation parameters and adds a WebView to the page's stack layout.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelrivik.Libraries.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage, INavigationAware
    {
        public WebViewPage()
        {
            InitializeComponent();
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
            // The browser is built once; returning to this page keeps the existing one.
            if (webViewStacklayout.Children.Count > 0)
                return;

            // These direct casts throw if either value is present but is not a string.
            var url = (string)parameters["url"];
            Title = (string)parameters["title"];

            // Fill-and-expand on both axes makes the browser take all the space the layout offers.
            var webView = new WebView()
            {
                Source = url,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            webViewStacklayout.Children.Add(webView);
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {
        }
    }
}
