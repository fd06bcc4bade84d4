/*
 * Backs a list page of survey publications: Init fetches the list from the data service resolved
 * out of the Unity container and refills the bound Items collection in place. The refresh command
 * first awaits GetSurveyQuestionsAsync and then calls Init. Selecting an item runs
 * SelectedItemCommand, which passes the chosen publication under the key "survery" to
 * StartSurveyPage. The shadowing IsBusy property is the shared state: loading and navigation set
 * it, the tap handler refuses to navigate while it is true, and each change re-queries the refresh
 * command. Item and Grouping are nested data types, a text/detail pair and a keyed observable
 * collection.
 */
namespace pelrivik.Surveys.ViewModels
{
    using pelrivik.Surveys.Models;
    using pelrivik.Surveys.Services;
    using pelrivik.Surveys.Views;
    using Microsoft.Practices.Unity;
    using Prism.Commands;
    using Prism.Navigation;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;
    using pelrivik.Statics;

    public class FormsListViewModel : PrismBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Resolved from the container in the constructor rather than injected directly, and used
        /// by both the refresh and the list-loading paths.
        /// </summary>
        private readonly IDataService _dataService;
        private readonly IUnityContainer _unityContainer;
        private ObservableCollection<SurvyPublication> _items;
        private DelegateCommand<SurvyPublication> _selectedItemCommand;
        private ICommand _refreshDataCommand;

        #endregion

        #region Properties

        public ObservableCollection<SurvyPublication> Items
        {
            get => _items;
            set
            {
                // The equality guard skips the change notification when the same collection
                // instance is assigned again.
                if (Equals(_items, value)) return;
                _items = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<SurvyPublication> SelectedItemCommand
        {
            get => _selectedItemCommand;
            set
            {
                if (Equals(_selectedItemCommand, value)) return;
                _selectedItemCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion
        #region Constructor

        public FormsListViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
                                  base(navigationService)
        {
            _unityContainer = unityContainer;
            // The container field must be assigned first, because the data service is resolved
            // from it on this line.
            _dataService = _unityContainer.Resolve<IDataService>();
            Items = new ObservableCollection<SurvyPublication>();
            SelectedItemCommand = new DelegateCommand<SurvyPublication>(NavigateSelectedItem);

            this.RefreshDataCommand = new Command(async () => await this.RefreshData());
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Only forwards to the base, so arriving on the page does not load the list; Items is
        /// filled only by Init.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
        }

        public async void NavigateSelectedItem(SurvyPublication survery)
        {
            // A tap that arrives while loading or navigating is dropped, so a double tap opens
            // StartSurveyPage once.
            if (IsBusy) return;

            IsBusy = true;

            var navParam = new NavigationParameters();
            navParam.Add("survery", survery);
            // StartSurveyPage is the page that reads "survery"; FormsPage is opened from there by "id".
            await _navigationService.NavigateAsync("StartSurveyPage",
                                                   navParam);

            IsBusy = false;
        }

        #endregion

        #region Refresh Data

        public ICommand RefreshDataCommand
        {
            get => _refreshDataCommand;
            set
            {
                if (Equals(_refreshDataCommand, value)) return;
                _refreshDataCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IsBusy goes back to false between the fetch and Init, which then sets it again; because
        /// Init is async void and not awaited, this task completes before Items is refilled.
        /// </summary>
        private async Task RefreshData()
        {
            IsBusy = true;
            await _dataService.GetSurveyQuestionsAsync();
            IsBusy = false;
            Init();
        }

        #endregion

        #region Busy Indicator

        public new bool IsBusy
        {
            get
            {
                return base.IsBusy;
            }

            set
            {
                // Every change of the flag re-queries the refresh command's CanExecute, but only
                // when that command is a Xamarin.Forms Command. The base keeps the flag and raises
                // its change on the event the view listens to.
                if (base.IsBusy == value) return;

                base.IsBusy = value;
                var command = RefreshDataCommand as Command;
                if (command != null)
                {
                    command.ChangeCanExecute();
                }
            }
        }


        #endregion

        public async void Init()
        {
            IsBusy = true;
            var result = await _dataService.GetSurveyQuestionList();

            // Clearing and refilling the existing collection, instead of assigning a new one,
            // keeps the view's binding to Items; an empty result leaves the list empty.
            Items.Clear();

            foreach (var survey in result)
            {
                Items.Add(survey);
            }
            IsBusy = false;
        }

        #region Inner Classes

        #region Item

        public class Item
        {
            public string Text { get; set; }

            public string Detail { get; set; }

            /// <summary>
            /// Returning Text means a view that shows the object without a template displays its
            /// Text.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region Grouping

        public class Grouping<K, T> : ObservableCollection<T>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private K _key;

            public K Key
            {
                get => _key;
                private set
                {
                    if (Equals(_key, value)) return;
                    _key = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Key)));
                }
            }

            public Grouping(K key,
                            IEnumerable<T> items)
            {
                Key = key;
                // Adding to the inner Items list raises no CollectionChanged per item, and during
                // construction no handler is attached yet; for example, Grouping("A", [x, y]) ends
                // with Key "A" and Count 2.
                foreach (var item in items)
                    Items.Add(item);
            }
        }
        #endregion

        #endregion
    }
}
