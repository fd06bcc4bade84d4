using Xamarin.Forms;

namespace pelrivik.Libraries.Templates
{
    public partial class PdfContentView : ViewCell
    {
        /// <summary>
        /// Cell for PDF items; it holds only a cached image named "photo".
        /// </summary>
        public PdfContentView()
        {
            InitializeComponent();
        }
    }
}
