using pelrivik.XamUtils.Controls;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Pages
{
    /// <summary>
    /// Shows a PDF file saved on the device.
    /// </summary>
    public class PDFDetailsPage : ContentPage
    {
        public PDFDetailsPage(string path)
        {
            Content = new PDFWebView
            {
                Uri = path,
                Source = path,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
        }
    }
}
