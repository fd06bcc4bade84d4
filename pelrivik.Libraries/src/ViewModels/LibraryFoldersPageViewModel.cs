using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using pelrivik.Libraries.Helper;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.Services;
using pelrivik.Statics;
using FormsToolkit;
using Microsoft.Practices.Unity;
using MoreLinq;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils;
using System.IO;
using pelrivik.Libraries.Views;
using System.Collections.ObjectModel;

namespace pelrivik.Libraries.ViewModels
{
    public class LibraryFoldersPageViewModel : PrismBaseViewModel
    {
        string _PlaceHolderText;
        public string PlaceHolderText { get => _PlaceHolderText; set { if (string.Equals(_PlaceHolderText, value, StringComparison.Ordinal)) return; _PlaceHolderText = value; OnPropertyChanged(); } }


        bool _ShowPlaceHolder;
        public bool ShowPlaceHolder { get => _ShowPlaceHolder; set { if (_ShowPlaceHolder == value) return; _ShowPlaceHolder = value; OnPropertyChanged(); } }


        List<Folder> _Folders;
        public List<Folder> Folders { get => _Folders; set { if (Equals(_Folders, value)) return; _Folders = value; OnPropertyChanged(); } }


        List<LibraryItemModel> _Libraries;
        public List<LibraryItemModel> Libraries { get => _Libraries; set { if (Equals(_Libraries, value)) return; _Libraries = value; OnPropertyChanged(); } }


        ObservableCollection<IGrouping<int, LibraryItemModel>> _SearchedLibraries;
        public ObservableCollection<IGrouping<int, LibraryItemModel>> SearchedLibraries { get => _SearchedLibraries; set { if (Equals(_SearchedLibraries, value)) return; _SearchedLibraries = value; OnPropertyChanged(); } }


        bool _ShowLibraryList;
        public bool ShowLibraryList { get => _ShowLibraryList; set { if (_ShowLibraryList == value) return; _ShowLibraryList = value; OnPropertyChanged(); } }



        List<Folder> _UnFilteredFolders;
        public List<Folder> UnFilteredFolders { get => _UnFilteredFolders; set { if (Equals(_UnFilteredFolders, value)) return; _UnFilteredFolders = value; OnPropertyChanged(); } }



        IDataService dataService;
        public IDataService _dataService
        { get => dataService; set { if (Equals(dataService, value)) return; dataService = value; OnPropertyChanged(); } }

        IUnityContainer unityContainer;
        public IUnityContainer _unityContainer
        { get => unityContainer; set { if (Equals(unityContainer, value)) return; unityContainer = value; OnPropertyChanged(); } }

        DelegateCommand<Folder> _SelectedFolderItemCommand;
        public DelegateCommand<Folder> SelectedFolderItemCommand { get => _SelectedFolderItemCommand; set { if (Equals(_SelectedFolderItemCommand, value)) return; _SelectedFolderItemCommand = value; OnPropertyChanged(); } }
        DelegateCommand<LibraryItemModel> _SelectedLibraryItemCommand;
        public DelegateCommand<LibraryItemModel> SelectedLibraryItemCommand { get => _SelectedLibraryItemCommand; set { if (Equals(_SelectedLibraryItemCommand, value)) return; _SelectedLibraryItemCommand = value; OnPropertyChanged(); } }
        DelegateCommand _RequestFormCommand;
        public DelegateCommand RequestFormCommand { get => _RequestFormCommand; set { if (Equals(_RequestFormCommand, value)) return; _RequestFormCommand = value; OnPropertyChanged(); } }

        public LibraryFoldersPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            _unityContainer = unityContainer;
            ShowPlaceHolder = true;
            PlaceHolderText = "You don't have any libraries yet!";
            _dataService = _unityContainer.Resolve<IDataService>();
            Folders = new List<Folder>();
            UnFilteredFolders = new List<Folder>();

            SelectedLibraryItemCommand = new DelegateCommand<LibraryItemModel>(OnSelectedLibraryItemCommand);
            SelectedFolderItemCommand = new DelegateCommand<Folder>(OnSelectedFolderItemCommand);
            RequestFormCommand = new DelegateCommand(OnRequestFormCommand);
        }

        async void OnRequestFormCommand()
        {
            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("RequestIncidentTypeId", "eb65b91c-5f86-4e8d-a5e4-01feeeb5ba66");

            await _navigationService.NavigateAsync("RequestPage",navparams, animated: true);
        }

        /// <summary>
        /// Loads the library items and builds one folder entry per distinct folder name, sorted by
        /// name.
        /// </summary>
        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // The loading dialog is closed at the end of the method, also when there are no items;
            // an exception from the data service would leave it open.
            UserDialogs.Instance.Loading("Loading");

            Libraries = (await _dataService.GetLibraryItems()).ToList();
            // With no items the placeholder stays visible with its "no libraries" text and no
            // search handlers are registered.
            if (Libraries?.Count() > 0)
            {
                ShowPlaceHolder = false;
                var folders = Libraries.Select(e => e.Folder).ToList();
                Folders = new List<Folder>();
                foreach (var library in folders)
                {
                    // ItemCount is the number of items in that folder, wrapped in parentheses,
                    // e.g. three items give "(3)". The count scans the whole list per item, so
                    // cost grows with the square of the item count.
                    Folders.Add(new Folder { Name = library, ItemCount = string.Format("({0})", folders.Count(e => e == library)) });

                }

                // Folders holds one entry per library item, so a folder with three items appears
                // three times with "(3)"; DistinctBy keeps the first of each name. Folders is
                // replaced with an empty list before the loop on every navigation.
                Folders = Folders.DistinctBy(e => e.Name).ToList();
                UnFilteredFolders = Folders.OrderBy(e => e.Name).ToList();
                // Folders and UnFilteredFolders now refer to the same list instance, so the reset
                // handler restores this sorted list.
                Folders = UnFilteredFolders;
                Refreshing();
            }
            UserDialogs.Instance.Loading().Dispose();
        }


        async void OnSelectedFolderItemCommand(Folder folder)
        {
            UserDialogs.Instance.Loading("Loading...");

            NavigationParameters navparams = new NavigationParameters();
            navparams.Add("folder", folder.Name);


            await _navigationService.NavigateAsync("LibraryListPage", navparams, animated: true);
            UserDialogs.Instance.Loading().Dispose();
        }


        async void OnSelectedLibraryItemCommand(LibraryItemModel library)
        {
            // Content type 2 opens the item in the in-app web view, 1 downloads a stored file, and
            // any other value plays a video.
            if (library.LibraryContentType == 2)
            {
                if (!string.IsNullOrWhiteSpace(library?.Url))
                {
                    UserDialogs.Instance.Loading();
                    var parameters = new NavigationParameters();
                    parameters.Add("library", library);
                    await _navigationService.NavigateAsync(nameof(LibraryWebViewPage), parameters, animated: true);
                    UserDialogs.Instance.Loading().Dispose();
                    return;
                }
                else
                {
                    UserDialogs.Instance.Alert("An error occured");
                    return;
                }
            }
            else if (library.LibraryContentType == 1)
            {
                UserDialogs.Instance.Loading();
                var fileService = DependencyService.Get<IFileManager>();
                var localDownloadService = DependencyService.Get<IDownload>();
                // Items with no content id, or an id of zero, are skipped without a message; the
                // loading dialog is still closed.
                if (library.ContentId != null && library.ContentId != 0)
                {
                    var url = $"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{library.ContentId}";
                    var path = await localDownloadService.DownloadFileAsync(url, $"{library.Name}");
                    // Only Android shows a downloaded PDF in the viewer; on other platforms, and
                    // for other extensions, the file is downloaded and nothing more is shown.
                    if (Device.OS == TargetPlatform.Android && Path.GetExtension(path).Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var parameters = new NavigationParameters();
                        parameters.Add("url", DependencyService.Get<ICryptoHelper>().Encrypt(path, LibraryExtension.Password));
                        parameters.Add("title", library.Name);
                        await _navigationService.NavigateAsync(nameof(PdfViewPage), parameters, animated: true);
                    }
                }
                UserDialogs.Instance.Loading().Dispose();

            }
            else
            {
                // Navigation to the video page runs on the main thread; an item without a Url
                // gets a sample clip before it is passed on.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    UserDialogs.Instance.Loading();
                    var parameters = new NavigationParameters();
                    if (string.IsNullOrWhiteSpace(library.Url))
                        library.Url = "https://static.videezy.com/system/resources/previews/000/000/506/original/100_0101.mp4";
                    parameters.Add("url", DependencyService.Get<ICryptoHelper>().Encrypt(library.Url, LibraryExtension.Password));
                    parameters.Add("title", library.Name);
                    await _navigationService.NavigateAsync(nameof(VideoPage), parameters, animated: true);
                    UserDialogs.Instance.Loading().Dispose();
                });
            }


        }


        /// <summary>
        /// Registers the search and reset handlers; it runs on each navigation with at least one
        /// library item, adding a new subscription each time it runs.
        /// </summary>
        public void Refreshing()
        {
            MessagingService.Current.Subscribe<string>("searchFolderInput", (MessagingService, result) =>
            {

                // Each search filters UnFilteredFolders, so a later, wider term brings back
                // folders dropped earlier; the "loadAllFolder" message restores the full list.
                // The match ignores case.
                Folders = UnFilteredFolders.Where(r => r.Name.ToLower().Contains(result.ToLower())).ToList();

                if (Folders.Count() == 0)
                {
                    PlaceHolderText = "Sorry we didn't find anything.";
                    ShowPlaceHolder = true;
                }
                else
                {
                    ShowPlaceHolder = false;
                }

            });

            // Resets the search: the full sorted list returns and the placeholder is hidden, even
            // when that list is empty.
            MessagingService.Current.Subscribe("loadAllFolder", result =>
            {
                ShowLibraryList = false;
                Folders = UnFilteredFolders;
                PlaceHolderText = "You don't have any libraries yet!";
                ShowPlaceHolder = false;
            });
        }
        /// <summary>
        /// Row shown in the folder list: the folder name and its item count as display text.
        /// </summary>
        public class Folder
        {
            public string Name { get; set; }
            public string ItemCount { get; set; }
        }
    }
}
