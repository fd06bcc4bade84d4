using pelrivik.XamUtils.Converters;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// The app-wide resources that the modules' XAML looks up by key, put into the application's
    /// resources when the app starts.
    /// </summary>
    public static class GlobalResources
    {
        public static string APPNAME => AppInfo.AppName;

        public static void Initialise()
        {
            // Needs Application.Current to be set. If the app has no dictionary yet, one is
            // created and assigned.
            var resources = Application.Current.Resources ?? (Application.Current.Resources = new ResourceDictionary());
            // Indexer assignment overwrites any entry already under the same key, so calling this
            // again only replaces the values.
            resources["PrimaryColor"] = Color.FromHex("#3F51B5"); // Palette.PrimaryColor of pelrivik.Statics
            // The keys are matched by string from XAML, so renaming one breaks those lookups with
            // no compile error.
            resources["InverseFlagConverter"] = new BoolInvertConverter();
            resources["DayTimeToBooleanConverter"] = new DayTimeToBooleanConverter();
            resources["listEmptyListPlaceholderLayout"] = new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = Layout.PaddingProperty, Value = new Thickness(20) },
                }
            };
            resources["listEmptyListPlaceholderLabel"] = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Gray },
                }
            };
        }
    }
}
