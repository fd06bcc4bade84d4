using System;
using Acr.UserDialogs;
using pelrivik.XamUtils.Models;
using Prism.Commands;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using Xamarin.Forms;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using pelrivik.Facilities.Services;
using pelrivik.Facilities.Models;
using Plugin.Connectivity;
using FormsToolkit;

namespace pelrivik.Facilities.ViewModels
{
    /// <summary>
    /// View model for posting a comment, which may carry a photo, on a facility. Listeners are told
    /// through the "refreshComments" message on success.
    /// </summary>
    public class NewCommentPageViewModel : PrismBaseViewModel, IDestructible
    {
		#region Properties

		private ImageSource previewImage;

		public ImageSource PreviewImage
		{
			get => previewImage;
			set
			{
				if (Equals(previewImage, value))
					return;

				previewImage = value;
				OnPropertyChanged();
			}
		}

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


		private bool hasImage;

		public bool HasImage
		{
			get => hasImage;
			set
			{
				if (hasImage == value)
					return;

				hasImage = value;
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

		string imagePath;

		public string ImagePath
		{
			get => imagePath;
			set
			{
				if (string.Equals(imagePath, value, StringComparison.Ordinal))
					return;

				imagePath = value;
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

		private DelegateCommand submitCommand;

		public DelegateCommand SubmitCommand
		{
			get => submitCommand;
			set
			{
				if (Equals(submitCommand, value))
					return;

				submitCommand = value;
				OnPropertyChanged();
			}
		}
		#endregion Properties
		public NewCommentPageViewModel(INavigationService navigationService,
		  IUnityContainer unityContainer) : base(navigationService)
		{
			_unityContainer = unityContainer;
			_dataService = _unityContainer.Resolve<IDataService>();

			SubmitCommand = new DelegateCommand(OnSubmitCommand);
		}

		private async void OnSubmitCommand()
		{
			if (!CrossConnectivity.Current.IsConnected)
			{
				UserDialogs.Instance.Toast("No internet");
				return;
			}
			var loading = UserDialogs.Instance.Loading("Loading...");

			// The post time is stamped on the client at submit time, in local time.
			Comment.PostedDate = DateTime.Now;

			var newCom = await _dataService.SaveCommentAsync(Comment);

			// A null result is treated as a network failure: the page is closed first, then the
			// alert is shown on the previous page.
			if (newCom == null)
			{
				loading.Dispose();
				await _navigationService.GoBackAsync(null, null, true);
				UserDialogs.Instance.Alert("Network error occured");
			}
			else
			{
				FacilityAndCommentModel content = new FacilityAndCommentModel
				{
					Comment = newCom,
					Station = Facility
				};

				// Sends the saved comment together with its facility so the subscriber knows which
				// facility's comment list to update.
				MessagingService.Current.SendMessage("refreshComments", content);
				await _navigationService.GoBackAsync(null, null, true);
				loading.Dispose();
				UserDialogs.Instance.ShowSuccess("Successful!", 2000);
			}

			// This is reached only on the connected path; the offline branch returns before it.
			IsBusy = false;
		}



		/// <summary>
		/// Requires "facility" and "comment" parameters; "previewImage" is optional and holds a
		/// file path string.
		/// </summary>
		public override void OnNavigatingTo(NavigationParameters parameters)
		{
			base.OnNavigatingTo(parameters);
			Facility = (Station)parameters["facility"];
			Comment = (Comment)parameters["comment"];

			if (parameters.ContainsKey("previewImage"))
			{
				ImagePath = (string)parameters["previewImage"];
				// The string path is converted implicitly to an ImageSource, so a non-null path
				// always sets HasImage.
				PreviewImage = ImagePath;
				if (PreviewImage != null)
					HasImage = true;
			}

			// Clears the shared navigation-in-progress flag once this page has received its
			// parameters.
			AppConfig.IsNavitionProcess = false;
		}

		public override void Destroy()
		{
			PreviewImage = null;
			Comment = null;
			Facility = null;

			base.Destroy();
		}

    }
}
