using Xamarin.Forms;

namespace pelrivik.XamUtils.Pages
{
    /// <summary>
    /// A page whose binding context is a view model of the given type, read back as ViewModel.
    /// </summary>
    public abstract class ModelBoundContentPage<TViewModel> : ContentPage where TViewModel : class
    {
        public TViewModel ViewModel
        {
            get { return BindingContext as TViewModel; }
        }
    }
}
