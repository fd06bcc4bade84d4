using System;
using pelrivik.Statics;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;

namespace pelrivik.UserProfileModule.ViewModels
{
  /// <summary>
  /// View model for the terms of use page. Accepting the terms moves on to PIN creation.
  /// </summary>
  public class TermsConditionsPageViewModel : PrismBaseViewModel
  {
    public TermsConditionsPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) :
      base(navigationService)
    {
      System.Diagnostics.Debug.WriteLine($"{DateTime.Now} Initialize TermsConditionsPageViewModel");
      _unityContainer = unityContainer;

      GoToConfirmAccountCommand = new DelegateCommand(OnGoToConfirmAccountCommand);
      Title = "Terms of Use";
    }

    public DelegateCommand GoToConfirmAccountCommand
    {
      get { return _GoToConfirmAccountCommand; }
      set
      {
        if (object.Equals(_GoToConfirmAccountCommand, value))
          return;
        _GoToConfirmAccountCommand = value;
        OnPropertyChanged(nameof(GoToConfirmAccountCommand));
      }
    }

    private void OnGoToConfirmAccountCommand()
    {
      // The navigation task is not awaited, so any failure is not seen here, and the command
      // returns before the page opens.
      _navigationService.NavigateAsync("PinCreationPage");
    }

    private readonly IUnityContainer _unityContainer;

    #region fields
    private DelegateCommand _GoToConfirmAccountCommand;
    #endregion fields
  }
}
