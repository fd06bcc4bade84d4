using Xamarin.Forms;

namespace pelrivik.EmployeeApp.DataTemplates
{
    /// <summary>
    /// The intro slides' template: the slide's image above its title and description.
    /// </summary>
    public class Intro : DataTemplate
    {
        public Intro() : base(() =>
        {
            var image = new Image();
            image.SetBinding(Image.SourceProperty, "ImageSource");
            var title = new Label { FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center };
            title.SetBinding(Label.TextProperty, "Title");
            var description = new Label { HorizontalTextAlignment = TextAlignment.Center };
            description.SetBinding(Label.TextProperty, "Description");
            return new StackLayout { Children = { image, title, description } };
        })
        {
        }
    }
}
