using pelrivik.Libraries.Models;
using Xamarin.Forms;

namespace pelrivik.Libraries.Templates
{
    /// <summary>
    /// Picks the cell template for a library item from its content type.
    /// </summary>
    public class MyDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate pdfDataTemplate;
        readonly DataTemplate webPageDataTemplate;
        readonly DataTemplate videoDataTemplate;
        public MyDataTemplateSelector()
        {
            // Retain instances!
            pdfDataTemplate = new DataTemplate(typeof(PdfContentView));
            webPageDataTemplate = new DataTemplate(typeof(WebPageContentView));
            videoDataTemplate = new DataTemplate(typeof(VideoContentView));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Assumes every item is a LibraryItemModel; any other item makes this null and the
            // next line throws.
            var contentItemModel = item as LibraryItemModel;
            ContentType? contentType = contentItemModel.LibraryContentType == null ? null : (ContentType?)contentItemModel.LibraryContentType;
            switch (contentType)
            {
                case ContentType.Pdf:
                    return pdfDataTemplate;
                case ContentType.WebPage:
                    return webPageDataTemplate;
                default:
                    // Video is the fallback for a null or any other content type.
                    return videoDataTemplate;
            }
        }
    }
}
