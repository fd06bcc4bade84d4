using System;
using FormsToolkit;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Threading.Tasks;
using Prism.Navigation;
using pelrivik.Facilities.Services;
using pelrivik.XamUtils.Settings;
using pelrivik.SmartService.MobileDTOs;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using Plugin.Connectivity;

namespace pelrivik.Facilities.ViewModels
{
    /// <summary>
    /// View model for giving a facility a star rating, which is saved as a Comment carrying a
    /// Rating value.
    /// </summary>
    public class RatingPageViewModel : PrismBaseViewModel, IDestructible
    {
		#region Properties

		private Station _Facility;

		public Station Facility
		{
			get => _Facility;
			set
			{
				if (Equals(_Facility, value))
					return;

				_Facility = value;
				OnPropertyChanged();
			}
		}

		private Comment comment;

		public Comment Comment
		{
			get => comment;
			set
			{
				if (Equals(comment, value))
					return;

				comment = value;
				OnPropertyChanged();
			}
		}

		string starGroupName;

		public string StarGroupName
		{
			get => starGroupName;
			set
			{
				if (string.Equals(starGroupName, value, StringComparison.Ordinal))
					return;

				starGroupName = value;
				OnPropertyChanged();
			}
		}

		private IDataService _dataService1;

		private IDataService _dataService
		{
			get => _dataService1;
			set
			{
				if (Equals(_dataService1, value))
					return;

				_dataService1 = value;
				OnPropertyChanged();
			}
		}

		private IUnityContainer _unityContainer1;

		private IUnityContainer _unityContainer
		{
			get => _unityContainer1;
			set
			{
				if (Equals(_unityContainer1, value))
					return;

				_unityContainer1 = value;
				OnPropertyChanged();
			}
		}

		#endregion Properties

		public RatingPageViewModel(INavigationService navigationService,
				IUnityContainer unityContainer) : base(navigationService)
		{
			_unityContainer = unityContainer;
			_dataService = _unityContainer.Resolve<IDataService>();

			Comment = new Comment();
			// A GUID group name keeps this page's star controls separate from any other star group
			// on screen.
			StarGroupName = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// rating is passed through unchanged; no range is enforced here. Any exception is reported
		/// as a failed send.
		/// </summary>
		public async Task OnSubmitCommand(int rating)
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected)
				{
					UserDialogs.Instance.Toast("No internet");
					return;
				}

				UserDialogs.Instance.ShowLoading();
				// Facility must have been set by OnNavigatingTo; the comment is tied to the
				// facility through its Id stored as a string.
				Comment.OwnerId = Facility.Id.ToString();
				Comment.Rating = rating;
				Comment.PostedDate = DateTime.Now;
				Comment.PostedByUserId = SheshaAppSettings.GetUserInfo().Id;

				var newComment = await _dataService.SaveCommentAsync(Comment);
				if (newComment != null)
				{
					MessagingService.Current.SendMessage("refreshRatingComments");
					UserDialogs.Instance.HideLoading();
					UserDialogs.Instance.ShowSuccess("Successful!", 2000);
				}
				else
				{
					// Unlike the success path, this branch does not call HideLoading; ShowError is
					// expected to replace the loading dialog.
					UserDialogs.Instance.ShowError("Failed to send comment", 2000);
				}
			}
			catch (Exception)
			{
				UserDialogs.Instance.ShowError("Failed to send comment", 2000);
			}
		}

		public override void OnNavigatingTo(NavigationParameters parameters)
		{
			base.OnNavigatingTo(parameters);
			// Requires a "facility" parameter of type Station.
			Facility = (Station)parameters["facility"];

		}

		public void Destroy()
		{
			// Drops the "submit" message subscription when the page is destroyed.
			MessagingService.Current.Unsubscribe("submit");
		}

	}
}
