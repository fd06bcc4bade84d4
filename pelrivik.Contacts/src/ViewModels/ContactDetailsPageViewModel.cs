using System;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Navigation;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.Statics;
using Acr.UserDialogs;
using pelrivik.XamUtils.Services;

namespace pelrivik.Contacts.ViewModels
{
	public class ContactDetailsPageViewModel : PrismBaseViewModel, INavigatingAware
    {
		public DelegateCommand CallCommand { get; set; }
		public DelegateCommand WhatsAppCommand { get; set; }
		public DelegateCommand TelephoneCallCommand { get; set; }
		public DelegateCommand OfficeCallCommand { get; set; }
		public DelegateCommand EmailCommand { get; set; }

		public ContactDetailsPageViewModel(INavigationService navigationService,IUnityContainer unityContainer) : base(navigationService)
        {
			CallCommand			= new DelegateCommand(OnCallCommand);
			TelephoneCallCommand = new DelegateCommand(OnTelephoneCallCommand);
			OfficeCallCommand = new DelegateCommand(OnOfficeCallCommand);
			EmailCommand		= new DelegateCommand(OnEmailCommand);
			WhatsAppCommand		= new DelegateCommand(OnWhatsAppCommand);

		}

		void OnWhatsAppCommand()
		{
			try
			{
				// Drops the first character, which is taken to be a trunk zero, then strips spaces
				// and brackets, so "082 (123) 4567" becomes "821234567" and the URI carries
				// "+27821234567". An empty or null number throws here and lands in the catch
				// below.
				var cellPhoneNumber = Contact.CellPhoneNumber.Remove(0, 1).Replace(" ", "").Replace("(", "").Replace(")", "");
				Xamarin.Forms.Device.OpenUri(new Uri($"whatsapp://send?phone=+27{cellPhoneNumber}"));

			}
			catch (Exception)
			{
				UserDialogs.Instance.Alert("Please install WhatsApp to use this feature :)", "Ooops");
			}
		}

		void OnOfficeCallCommand()
		{
			CallingService.OnCallCommand(Contact.OfficeNumber);
		}

        void OnCallCommand()
		{
			CallingService.OnCallCommand(Contact.CellPhoneNumber);
		}

		void OnTelephoneCallCommand()
		{
			CallingService.OnCallCommand(Contact.TelephoneNumber);
		}

		Contact _contact;
		public Contact Contact
		{
			get { return _contact; }
			set { SetProperty(ref _contact, value); }
		}

		public override void OnNavigatingTo(NavigationParameters parameters)
		{
			// Is null when the parameter is absent or not a Contact, and the next line then
			// throws.
			Contact = parameters["contactDetails"] as Contact;
			// Falls back to "Details" only when the title is null.
			Title = Contact.Title ?? "Details";
		}
        
		public void OnEmailCommand()
		{
			Xamarin.Forms.Device.OpenUri(new Uri($"mailto:{Contact.Email}"));
		}
    }
}
