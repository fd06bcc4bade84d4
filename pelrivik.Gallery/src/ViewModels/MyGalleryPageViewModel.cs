using System.Collections.ObjectModel;
using pelrivik.Gallery.Models;
using pelrivik.Gallery.Services;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;

using Xamarin.Forms;

namespace pelrivik.Gallery.ViewModels
{
    /// <summary>
    /// Lists gallery images and opens the carousel at the tapped one.
    /// </summary>
    public class MyGalleryPageViewModel : PrismBaseViewModel
    {
        private IDataService __dataService;
        /// <summary>
        /// Starts empty; nothing in this view model fills it, so the carousel receives whatever the
        /// list holds when tapped.
        /// </summary>
        private ObservableCollection<XamUtils.Models.GalleryImage> _galleryImageList;
        private IUnityContainer __unityContainer;

        /// <summary>
        /// Gets or sets the data service
        /// </summary>
        private IDataService _dataService
        {
            get { return __dataService; }
            set
            {
                // Skips the change notification when the same instance is assigned again.
                if (Equals(__dataService, value)) return;
                __dataService = value;
                OnPropertyChanged("_dataService");
            }
        }

        public DelegateCommand<XamUtils.Models.GalleryImage> SelectedItemCommand { get; }

        public ObservableCollection<XamUtils.Models.GalleryImage> GalleryImageList
        {
            get { return _galleryImageList; }
            set
            {
                // A new collection is announced only when the reference changes; edits inside the
                // collection raise their own events.
                if (Equals(_galleryImageList, value)) return;
                _galleryImageList = value;
                OnPropertyChanged("GalleryImageList");
            }
        }

        private IUnityContainer _unityContainer
        {
            get { return __unityContainer; }
            set
            {
                if (Equals(__unityContainer, value)) return;
                __unityContainer = value;
                OnPropertyChanged("_unityContainer");
            }
        }

        /// <summary>
        /// The data service is resolved from the container, so it is the shared singleton
        /// registered by GalleryModule.
        /// </summary>
        public MyGalleryPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(
            navigationService)
        {
            _unityContainer = unityContainer;
            _dataService = _unityContainer.Resolve<IDataService>();
            SelectedItemCommand = new DelegateCommand<XamUtils.Models.GalleryImage>(OnSelectedItemCommand);
            GalleryImageList = new ObservableCollection<XamUtils.Models.GalleryImage>();
        }

        /// <summary>
        /// Navigation is marshalled onto the main thread; the outer method returns before
        /// navigation completes.
        /// </summary>
        private async void OnSelectedItemCommand(XamUtils.Models.GalleryImage image)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var navparams = new NavigationParameters();
                // The carousel gets the whole list plus the tapped image's id so it can open at
                // that image.
                navparams.Add("images", GalleryImageList);
                // A null image would throw here on the main thread.
                navparams.Add("id", image.ImageId);

                await _navigationService.NavigateAsync("ImageCarouselPage", navparams, animated: true);
            });
        }

        public override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
        }
    }
}
