/*
 * Drives a page where the user picks areas of interest from a list loaded through an
 * authentication service resolved from the Unity container. When navigation reaches the page, the
 * reference list is pulled and mapped into selectable models. Taps toggle an item's selection and
 * refresh both the bound list and the count in the title. The go command saves the selected items
 * remotely and then navigates to the welcome page.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Microsoft.AppCenter.Crashes;
using pelrivik.UserProfileModule.Services;
using Microsoft.Practices.Unity;
using pelrivik.UserProfileModule.AppModels;
using System.Collections.Generic;
using System.Windows.Input;

using pelrivik.Statics;

using System;

using System.Linq;
using Xamarin.Forms;

namespace pelrivik.UserProfileModule.ViewModels
{
    public class AreaOfInterestPageViewModel : PrismBaseViewModel, INavigatingAware
    {

        private	IAuthenticationService dataService;
        private	IAuthenticationService _dataService
        {
          get { return this.dataService; }
          set
          {
            // Each setter skips assignment and PropertyChanged when the value is unchanged, so
            // bindings are only notified on a real change.
            if (object.Equals(this.dataService, value))
	            return;
            this.dataService= value;
          	OnPropertyChanged("_dataService");
          }
        }
        private	IUnityContainer unityContainer;
        public	IUnityContainer _unityContainer
        {
          get { return this.unityContainer; }
          set
          {
            if (object.Equals(this.unityContainer, value))
	            return;
            this.unityContainer= value;
          	OnPropertyChanged("_unityContainer");
          }
        }
        private	DelegateCommand goToIntro2Command;
        public	DelegateCommand GoToIntro2Command
        {
          get { return this.goToIntro2Command; }
          set
          {
            if (object.Equals(this.goToIntro2Command, value))
	            return;
            this.goToIntro2Command= value;
          	OnPropertyChanged("GoToIntro2Command");
          }
        }
        public	ICommand ItemTapCommand { get; }
        private	List<AreaOfInterestModel> areaOfInterestList;
        public	List<AreaOfInterestModel> AreaOfInterestList
        {
          get { return this.areaOfInterestList; }
          set
          {
            // object.Equals on a List compares references, so reassigning the same list instance
            // raises no notification even after its items change.
            if (object.Equals(this.areaOfInterestList, value))
	            return;
            this.areaOfInterestList= value;
          	OnPropertyChanged("AreaOfInterestList");
          }
        }
        #region Constructors

        public AreaOfInterestPageViewModel(
            INavigationService navigationService,
            IUnityContainer unityContainer
            )
            : base(navigationService)
        {
            _unityContainer = unityContainer;

            // _unityContainer must be assigned before this line because the service is resolved
            // through it.
            _dataService = _unityContainer.Resolve<IAuthenticationService>();

            this.GoToIntro2Command = new DelegateCommand(OnGoToIntro2CommandAsync);
            ItemTapCommand = new DelegateCommand<AreaOfInterestModel>(OnParentItemTappedAsync);

            Title = "Interests (0)";

        }

        #endregion
        async void OnParentItemTappedAsync(AreaOfInterestModel item)
        {

            // The element is located with IndexOf, so the tapped item has to be present in the
            // current list.
            AreaOfInterestList.ElementAt(AreaOfInterestList.IndexOf(item)).IsSelected = !item.IsSelected;

            var poop = AreaOfInterestList;
            // The list is cleared and then restored about 1 ms later, which raises two change
            // notifications so the bound view redraws the toggled item. Returning false stops the
            // timer after a single run.
            AreaOfInterestList = null;
            Device.StartTimer(TimeSpan.FromMilliseconds(1), () => { AreaOfInterestList = poop; return false; });

            

            // The count uses the saved reference because the property is null at this moment.
            Title = "Interests (" + poop.Where(e => e.IsSelected).Count().ToString() + ")";
        }

        async void OnGoToIntro2CommandAsync()
        {
            // Returns early when the list has not loaded yet or is inside the brief null window
            // after a tap.
            if (AreaOfInterestList == null)
                return;
            try
            {
                var UserAreadOfInterest = AreaOfInterestList.Where(e => e.IsSelected).ToList();
                await _dataService.SaveAreaOfInterestRemote(UserAreadOfInterest);
                await _navigationService.NavigateAsync(new Uri(@"/WellcomePage", UriKind.Relative));
            }
            catch (Exception ex)
            {
                // A failed save or navigation is reported to App Center and swallowed, leaving the
                // user on this page.
                Crashes.TrackError(ex);
            }
        }

        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            var onlineAreaOfInterestList = await _dataService.PullAreaOfInterestReferenceList();

            // Builds new models from each reference's Name and Id.
            AreaOfInterestList = onlineAreaOfInterestList.Select(e => new AreaOfInterestModel() { Name = e.Name, ReferenceId = e.Id }).ToList();

            Title = "Interests (" + AreaOfInterestList.Where(e => e.IsSelected).Count().ToString() + ")";
        }
    }

}
