using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace pelrivik.XamUtils.ViewModels
{
    /// <summary>
    /// View model of a page that navigates itself through Forms' INavigation (the pages built
    /// before Prism): the page's title, and change notifications for what binds to it.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private string _title;

        public BaseViewModel(INavigation navigation)
        {
            Navigation = navigation;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public INavigation Navigation { get; }

        public string Title
        {
            get { return _title; }
            set
            {
                if (_title == value) return;
                _title = value;
                OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
