using Acr.UserDialogs;
using pelrivik.Libraries.Helper;
using pelrivik.Libraries.Models;
using pelrivik.Libraries.Services;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Extensions;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Xamarin.Forms;
using Prism.Unity;
using pelrivik.Statics;
using FormsToolkit;

namespace pelrivik.Libraries.ViewModels
{
    /// <summary>
    /// View model for one folder's library list; Libraries is what the page shows,
    /// UnFilteredLibraries is the source every filter and search starts from.
    /// </summary>
    public class LibraryListPageViewModel : PrismBaseViewModel
    {
        private ObservableCollection<IGrouping<string, LibraryItemModel>> _downloaded;
        public ObservableCollection<IGrouping<string, LibraryItemModel>> Libraries
        {
            get => _downloaded;
            set
            {
                if (Equals(_downloaded, value)) return;
                _downloaded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stays empty until OnNavigatingTo loads items, so the filter and search handlers find
        /// nothing before that.
        /// </summary>
        private List<LibraryItemModel> _unfilteredLibraries = new List<LibraryItemModel>();
        public List<LibraryItemModel> UnFilteredLibraries
        {
            get => _unfilteredLibraries;
            set
            {
                if (Equals(_unfilteredLibraries, value)) return;
                _unfilteredLibraries = value;
                OnPropertyChanged();
            }
        }

        private bool _showPlaceHolder;
        public bool ShowPlaceHolder
        {
            get => _showPlaceHolder;
            set
            {
                if (_showPlaceHolder == value) return;
                _showPlaceHolder = value;
                OnPropertyChanged();
            }
        }

        private IDataService _dataServiceValue;
        public IDataService _dataService
        {
            get => _dataServiceValue;
            set
            {
                if (Equals(_dataServiceValue, value)) return;
                _dataServiceValue = value;
                OnPropertyChanged();
            }
        }

        private IUnityContainer _unityContainerValue;
        public IUnityContainer _unityContainer
        {
            get => _unityContainerValue;
            set
            {
                if (Equals(_unityContainerValue, value)) return;
                _unityContainerValue = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<LibraryItemModel> _selectedItemCommand;
        public DelegateCommand<LibraryItemModel> SelectedItemCommand
        {
            get => _selectedItemCommand; 
            set
            {
                if (Equals(_selectedItemCommand, value)) return;
                _selectedItemCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _pfdFilteringCommand;
        public DelegateCommand PFDFilteringCommand
        {
            get => _pfdFilteringCommand;
            set
            {
                if (Equals(_pfdFilteringCommand, value)) return;
                _pfdFilteringCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _videoFilteringCommand;
        public DelegateCommand VideoFilteringCommand
        {
            get => _videoFilteringCommand;
            set
            {
                if (Equals(_videoFilteringCommand, value)) return;
                _videoFilteringCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _webFilteringCommand;
        public DelegateCommand WebFilteringCommand
        {
            get => _webFilteringCommand;
            set
            {
                if (Equals(_webFilteringCommand, value)) return;
                _webFilteringCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<ContentType?> _allFilteringCommand;
        public DelegateCommand<ContentType?> AllFilteringCommand
        {
            get => _allFilteringCommand;
            set
            {
                if (Equals(_allFilteringCommand, value)) return;
                _allFilteringCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<string> _allLibraryFilterCommand;
        public DelegateCommand<string> AllLibraryFilterCommand
        {
            get => _allLibraryFilterCommand;
            set
            {
                if (Equals(_allLibraryFilterCommand, value)) return;
                _allLibraryFilterCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _iosFilteringCommand;
        public DelegateCommand IOSFilteringCommand
        {
            get => _iosFilteringCommand;
            set
            {
                if (Equals(_iosFilteringCommand, value)) return;
                _iosFilteringCommand = value;
                OnPropertyChanged();
            }
        }

        private String _pageTitle;
        public String PageTitle
        {
            get => _pageTitle;
            private set
            {
                if (String.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps the label shown to the user to the content type it filters on; a null value means
        /// no type filter.
        /// </summary>
        private Dictionary<string, ContentType?> _libraryFilter;
        public Dictionary<string, ContentType?> LibraryFilter
        {
            get => _libraryFilter;
            set
            {
                if (Equals(_libraryFilter, value)) return;
                _libraryFilter = value;
                OnPropertyChanged();
            }
        }

        private Dictionary<LibraryCategory, string> LibraryModels;
        private DelegateCommand _contactMeCommand;
        public DelegateCommand ContactMeCommand
        {
            get => _contactMeCommand;
            set
            {
                if (Equals(_contactMeCommand, value)) return;
                _contactMeCommand = value;
                OnPropertyChanged();
            }
        }

        public LibraryListPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            ShowPlaceHolder = true;
            _unityContainer = unityContainer;
            SelectedItemCommand = new DelegateCommand<LibraryItemModel>(OnSelectedItemCommand);
            _dataService = _unityContainer.Resolve<IDataService>();
            AllFilteringCommand = new DelegateCommand<ContentType?>(OnAllFilteringCommand);
            AllLibraryFilterCommand = new DelegateCommand<string>(OnFilterCommand);
            IOSFilteringCommand = new DelegateCommand(OnIOSFilteringCommand);
            LibraryFilter = new Dictionary<string, ContentType?>();
            ContactMeCommand = new DelegateCommand(OnContactMeCommand);
        }

        /// <summary>
        /// Sends the descriptions of the items currently shown, one list per category group, so a
        /// filtered view sends only the filtered items.
        /// </summary>
        private void OnContactMeCommand()
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add("RequestIncidentTypeId", "eb65b91c-5f86-4e8d-a5e4-01feeeb5ba66");
            navigationParameters.Add("FromPage", "LibraryListPage");
            List<IEnumerable<string>> LibraryDisplayNames = Libraries?.Select(e => e.Select(r => r.Description)).ToList() ?? new List<IEnumerable<string>>();
            navigationParameters.Add("ExtraData", LibraryDisplayNames);
            _navigationService.NavigateAsync("RequestPage", navigationParameters);
        }

        public void LoadLibraryTypes()
        {
            // Runs only once; adding the same keys again would make Dictionary.Add throw.
            if (LibraryFilter.Count > 0) return;
            LibraryFilter.Add("All Libraries", null);
            LibraryFilter.Add("PDFs", ContentType.Pdf);
            LibraryFilter.Add("Videos", ContentType.Video);
            LibraryFilter.Add("Web Pages", ContentType.WebPage);
        }
        /// <summary>
        /// Shows the filter labels in an action sheet and passes the chosen label on; cancelling
        /// returns "Cancel", which OnFilterCommand ignores.
        /// </summary>
        async void OnIOSFilteringCommand()
        {
            if (LibraryFilter.Count == 0)
            {
                LoadLibraryTypes();
            }
            var types = LibraryFilter.Select(e => e.Key).ToList();
            var action = await UserDialogs.Instance.ActionSheetAsync("Select library type", "Cancel", null, null, types.ToArray());
            OnFilterCommand(action);
        }

        private void OnFilterCommand(string param)
        {
            
            if (param == "Cancel")
                return;
         
            if (string.IsNullOrEmpty(param)) { return; }
            else
            {
                // An unknown label leaves val null, which shows every item rather than none.
                LibraryFilter.TryGetValue(param, out ContentType? val);
                AllFilteringCommand.Execute(val);
            }
        }

        /// <summary>
        /// A null type keeps every item; otherwise only items whose LibraryContentType equals the
        /// enum's integer value stay, for example Pdf cast to int.
        /// </summary>
        private void OnAllFilteringCommand(ContentType? contentType = null)
        {
            var filtered = UnFilteredLibraries.Where(e => (contentType != null && ((int)contentType) == e.LibraryContentType) || contentType == null).GroupBy(e => e.LibraryCategoryName).ToList(); 
            Libraries = new ObservableCollection<IGrouping<string, LibraryItemModel>>(filtered);
            // Shows the placeholder when no group is left after filtering.
            CanShowPlaceHolder();
        }

        /// <summary>
        /// Shows the hint before the connectivity check, so choosing "Don't show again" is recorded
        /// even when offline.
        /// </summary>
        private async void OnSelectedItemCommand(LibraryItemModel library)
        {
            if (library.ShowHintText)
            {
                var showHint = await UserDialogs.Instance.ConfirmAsync(library.HintText, library.Name, "Ok", "Don't show again");
                if (!showHint)
                {
                    _dataService.HideLibraryHint(library);
                }
            }
           
            // Every content type below needs the network, so the method stops here when offline.
            if (!IsConnected)
            {
                UserDialogs.Instance.Toast("No internet");
                return;
            }


            if (library.LibraryContentType == (int)ContentType.WebPage)
            {
                if (!String.IsNullOrWhiteSpace(library.Url))
                {
                    UserDialogs.Instance.Loading();
                    NavigationParameters navparams = new NavigationParameters();
                    navparams.Add("library", library);
                    await _navigationService.NavigateAsync("LibraryWebViewPage", navparams);
                    // Disposing a fresh loading dialog straight away is how the spinner is hidden
                    // once navigation returns.
                    using(UserDialogs.Instance.Loading()){}
                }
                else
                {
                    UserDialogs.Instance.Alert("An error occured");
                    return;
                }
            }
            else if (library.LibraryContentType == (int)ContentType.Pdf)
            {
                UserDialogs.Instance.Loading();
                IFileManager fileService = DependencyService.Get<IFileManager>();
                var localDownloadService = DependencyService.Get<IDownload>();
                // A ContentId of zero means there is no stored file, so nothing is downloaded and
                // only the spinner is hidden.
                if (library.ContentId != 0)
                {
                    ICryptoHelper cryptoHelper = DependencyService.Get<ICryptoHelper>();
                    var path = await localDownloadService.DownloadFileAsync($"{SheshaAppSettings.BackendUrl}/StoredFile/Download/{library.ContentId}", $"{library.Name}");
                    // An empty path means the download failed; the spinner is hidden before the
                    // alert so the two do not overlap.
                    if (string.IsNullOrWhiteSpace(path)){
                        using (UserDialogs.Instance.Loading()){}

                        UserDialogs.Instance.Alert("Error occured while trying to retrieve the file");
                        return;
                    }
                    // Only files with a .pdf extension open in the viewer, checked
                    // case-insensitively; other downloads are left alone.
                    if (Path.GetExtension(path).Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        NavigationParameters navparams = new NavigationParameters();
                        // The viewer gets the path both encrypted, under "url", and in plain form,
                        // under "filePath".
                        navparams.Add("url", cryptoHelper.Encrypt(path, LibraryExtension.Password));
                        navparams.Add("title", library.Name);
                        navparams.Add("canExport", library.CanExport);
                        navparams.Add("filePath", path);

                        try
                        {
                            await _navigationService.NavigateAsync("PdfViewPage", navparams);
                        }
                        catch(Exception)
                        {
                            throw;
                        }
                    }
                }
                // Reached on success, on a non-PDF file and when ContentId is zero, so the spinner
                // is hidden in each case.
                using (UserDialogs.Instance.Loading()) { }
            }
            else 
            {
                // Runs on the UI thread because it shows a dialog and navigates.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    UserDialogs.Instance.Loading();
                    NavigationParameters navparams = new NavigationParameters();
                    if (string.IsNullOrWhiteSpace(library.Url))
                        library.Url = "https://static.videezy.com/system/resources/previews/000/000/506/original/100_0101.mp4";
                    navparams.Add("url", DependencyService.Get<ICryptoHelper>().Encrypt(library.Url, LibraryExtension.Password));
                    navparams.Add("title", library.Name);
                    await _navigationService.NavigateAsync("VideoPage", navparams);
                    using (UserDialogs.Instance.Loading()) { }
                });
            }
        }

        /// <summary>
        /// Handles two ways in: "folder" lists the matching items from all library items, and "id"
        /// builds the list from one item's JSON content. When neither yields items, the placeholder
        /// set in the constructor stays.
        /// </summary>
        public async override void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            
            if (parameters.ContainsKey("folder"))
            {
                string folder = (string)parameters["folder"];
                PageTitle = folder;
                var libraries = await _dataService.GetLibraryItems();
                // The null-conditional makes a null result count as empty, so the placeholder
                // stays on.
                if (libraries?.Count() > 0)
                {
                    ShowPlaceHolder = false;
                    // Items are sorted by name before grouping, so each group keeps that order;
                    // the unfiltered copy below stays unsorted.
                    var groupedLibraries = libraries.Where(library => library.Folder == folder).OrderBy(library => library.Name).GroupBy(library => library.LibraryCategoryName);
                    Libraries = new ObservableCollection<IGrouping<string, LibraryItemModel>>(groupedLibraries);
                    UnFilteredLibraries = libraries.Where(e => e.Folder == folder).ToList();
                }
            }
            if (parameters.ContainsKey("id"))
            {
                string id = (string)parameters["id"];
                // The "id" route expects a "title" parameter as well; the indexer throws if it is
                // missing.
                string title = (string)parameters["title"];
                PageTitle = title;
                var libraryItem = await _dataService.GetLibraryItem(id.ToGuid());
                if (!String.IsNullOrEmpty(libraryItem.JSONInfo))
                {
                    List<LibraryContent> content = JsonConvert.DeserializeObject<List<LibraryContent>>(libraryItem.JSONInfo);
                    // Every entry gets the parent item's Id and CanExport set to 1, so these
                    // entries cannot be told apart by Id.
                    List<LibraryItemModel> libraries = content.Select(e => new LibraryItemModel()
                    {
                        Id = id.ToGuid(),
                        Name = e.Title,
                        Description = e.Description,
                        ContentId = e.FileId,
                        LibraryCategoryName = e.LibraryCategory,
                        LibraryContentType = e.LibraryContentType,
                        CanExport = 1,
                        Url = e.Url
                    }).ToList();
                    ShowPlaceHolder = false;
                    var groupedLibraries = libraries.OrderBy(library => library.Name).GroupBy(library => library.LibraryCategoryName);
                    Libraries = new ObservableCollection<IGrouping<string, LibraryItemModel>>(groupedLibraries);
                    UnFilteredLibraries = libraries.ToList();
                }
            }
            // Subscribes again on every navigation to this page; nothing here unsubscribes.
            Refreshing();
        }

        private void CanShowPlaceHolder()
        {
            if(Libraries.Count() == 0)
            {
                ShowPlaceHolder = true;
            }
            else
            {
                ShowPlaceHolder = false;
            }
        }

        public void Refreshing()
        {
            MessagingService.Current.Subscribe<string>("searchInput", (msg, result) =>
            {
                // The search matches case-insensitively on Name or Description; a null Name or
                // Description on any item would throw here.
                var filter = UnFilteredLibraries.Where(e => e.Name.ToLower().Contains(result.ToLower()) || e.Description.ToLower().Contains(result.ToLower())).GroupBy(e => e.LibraryCategoryName);
                Libraries = new ObservableCollection<IGrouping<string, LibraryItemModel>>(filter);
                CanShowPlaceHolder();
            });

            MessagingService.Current.Subscribe("loadAll", (result) =>
            {
                // Drops any type or search filter and regroups every unfiltered item.
                var filter = UnFilteredLibraries.GroupBy(library => library.LibraryCategoryName);
                Libraries = new ObservableCollection<IGrouping<string, LibraryItemModel>>(filter);
                CanShowPlaceHolder();
            });
        }
    }
}
