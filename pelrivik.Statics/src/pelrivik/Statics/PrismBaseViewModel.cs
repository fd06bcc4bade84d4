using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Akavache;

namespace pelrivik.Statics
{
    /// <summary>
    /// Base view model.
    /// </summary>
    public class PrismBaseViewModel : Prism.Mvvm.BindableBase, Prism.Navigation.INavigatingAware, INotifyPropertyChanged, Prism.Navigation.IDestructible
    {
		private bool _isBusy;
        private string _title;
		private Prism.Navigation.INavigationService _navigation;

		public PrismBaseViewModel(Prism.Navigation.INavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		protected Prism.Navigation.INavigationService _navigationService 
		{
			get 
			{
				return _navigation;
			} 
			private set 
			{
				if (Equals(_navigation, value))
				{
					return;
				}
				SetProperty(ref _navigation, value);
			}
		}

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (string.Equals(_title, value))
                {
                    return;
                }
                SetProperty(ref _title, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:pelrivik.Statics.PrismBaseViewModel"/> is busy.
        /// </summary>
        /// <value><c>true</c> if busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
				if (_isBusy == value)
				{
					return;
				}
			    // IsNotBusy is computed from IsBusy and has no field of its own, so a change to
			    // IsBusy must also report IsNotBusy.
			    SetProperty(ref _isBusy, value, () =>
			    {
			        RaisePropertyChanged("IsNotBusy");
				});
                OnPropertyChanged("IsNotBusy");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:pelrivik.Statics.PrismBaseViewModel"/> is not busy.
        /// </summary>
        /// <value><c>true</c> if is not busy; otherwise, <c>false</c>.</value>
        public bool IsNotBusy
        {
            get
            {
                return !IsBusy;
            }
        }

		public bool IsConnected
		{
			get
			{
				// This reads the current state on every get, and no change is reported for it.
				return Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
			}
		}

        /// <summary>
        /// Occurs when property changing.
        /// </summary>
        public new event Xamarin.Forms.PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

		public virtual void OnNavigatingTo(Prism.Navigation.NavigationParameters parameters)
		{
		}

		public virtual void OnNavigatedFrom(Prism.Navigation.NavigationParameters parameters)
		{
		}

		public virtual void SetNavigationService(Prism.Navigation.INavigationService navigation)
		{
			_navigationService = navigation;
		}

		protected void GetFromCache<T>(string key, Task<T> remoteTask, Action<T> callbackSuccess, DateTime? expirateDate = null)
		{
			// With no expiry given, the entry expires ten minutes after this call, in local time:
			// a call at 12:00 gives 12:10.
			if (!expirateDate.HasValue)
				expirateDate = DateTime.Now.AddMinutes(10);
			
			// Cached data, if any, is passed to the callback first, and the fetched data follows,
			// so the callback can run twice. Any error ends the sequence with default(T), so
			// callers must handle null or zero values.
			Akavache.BlobCache.LocalMachine.GetAndFetchLatest(
				key, 
				() => remoteTask,
				absoluteExpiration: expirateDate)
				.Catch(
					Observable.Return<T>(default(T)))
					.Subscribe(callbackSuccess);
		}

		public virtual void Destroy()
		{
			GC.Collect();
		}
    }
}
