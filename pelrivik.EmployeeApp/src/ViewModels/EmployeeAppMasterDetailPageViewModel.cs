using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Akavache;
using pelrivik.Statics;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using FormsToolkit;
using Microsoft.Practices.Unity;
using Plugin.Settings;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace pelrivik.EmployeeApp.ViewModels
{
	public class EmployeeAppMasterDetailPageViewModel : PrismBaseViewModel, IDestructible, INavigatingAware
	{
		private readonly IUnityContainer _unityContainer;
		private ObservableCollection<SidebarMenuItem> _menuItems;
		private string _fullName;
		private ObservableCollection<SidebarMenuItem> _footerMenuItems;
		private SidebarMenuItem _selectedMenu;
		private Employee _employeeModel;

		public EmployeeAppMasterDetailPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
		{
			_unityContainer = unityContainer;
			Title = "Time and Atttendance";

			NavigateCommand = new DelegateCommand<SidebarMenuItem>(async x => await OnNavigateCommandExecuted(x));

			MenuItems = new ObservableCollection<SidebarMenuItem>();
			FooterMenuItems = new ObservableCollection<SidebarMenuItem>();
			FullName = SheshaAppSettings.GetUserInfo().FullName;
		}

		public ObservableCollection<SidebarMenuItem> MenuItems
		{
			get => _menuItems;
			set
			{
				if (Equals(_menuItems, value)) return;
				_menuItems = value;
				OnPropertyChanged(nameof(MenuItems));
			}
		}

		public string FullName
		{
			get => _fullName;
			set
			{
				if (string.Equals(_fullName, value)) return;
				_fullName = value;
				OnPropertyChanged(nameof(FullName));
			}
		}

		public ObservableCollection<SidebarMenuItem> FooterMenuItems
		{
			get => _footerMenuItems;
			set
			{
				if (Equals(_footerMenuItems, value)) return;
				_footerMenuItems = value;
				OnPropertyChanged(nameof(FooterMenuItems));
			}
		}

		public SidebarMenuItem SelectedMenu
		{
			get => _selectedMenu;
			set
			{
				if (Equals(_selectedMenu, value)) return;
				_selectedMenu = value;
				OnPropertyChanged();
			}
		}

		public Employee EmployeeModel
		{
			get => _employeeModel;
			set
			{
				if (Equals(_employeeModel, value)) return;
				_employeeModel = value;
				OnPropertyChanged(nameof(EmployeeModel));
			}
		}

		public string Pub => "hi root";

		#region Commands

		public DelegateCommand<SidebarMenuItem> NavigateCommand { get; }

		#endregion

		public void Destroy()
		{
			MessagingService.Current.Unsubscribe("refreshMenuItems");
		}

		public override void OnNavigatingTo(NavigationParameters parameters)
		{
			base.OnNavigatingTo(parameters);
			EmployeeModel = SheshaAppSettings.GetUserInfo();
			// The handler rebuilds the menu and then resets the badge. Destroy removes this
			// subscription, so it runs only while this page is alive.
			MessagingService.Current.Subscribe("refreshMenuItems", async e =>
			{
				await LoadDataAsync();

				var newlyGottenBadge = _unityContainer.Resolve<IBadgeNotification>();
				newlyGottenBadge.SetBadge(SheshaAppSettings.NotificationBadge);
			});
		}

		internal async Task LoadDataAsync()
		{

			var tempMenu = new List<SidebarMenuItem>();
			var tempFooter = new List<SidebarMenuItem>();

			tempMenu.Add(new SidebarMenuItem { Title = "Home", Url = "Navigation/HomePage", Icon = '\uE911', OrderIndex = 0 });
			var modules = await ModuleLoader.GetModules();

			foreach (var m in modules)
			{
				// Only types that implement ISheshaModule are resolved. A module that fails to
				// resolve or throws is skipped, so one broken module cannot empty the whole menu.
				if (!m.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
					continue;
				try
				{
					var a = m.AsType();
					var module = _unityContainer.Resolve(a);

					var menus = ((ISheshaModule)module).GetSidebarItems(SidebarSectionType.Menu, SheshaAppSettings.GetUserInfo());
					var footers = ((ISheshaModule)module).GetSidebarItems(SidebarSectionType.Footer, SheshaAppSettings.GetUserInfo());

					tempMenu.AddRange(menus);
					tempFooter.AddRange(footers);
				}
				catch (Exception)
				{
					// ignored
				}
			}

			// Both lists are built first and swapped in only at the end. A failure part-way
			// through the modules therefore never leaves the bound collections half-filled.
			MenuItems.Clear();
			// Home has OrderIndex 0, so module items with a negative index sort above it. Items
			// with equal indexes keep their load order, because OrderBy is a stable sort.
			foreach (var item in tempMenu.OrderBy(e => e.OrderIndex))
				MenuItems.Add(item);

			FooterMenuItems.Clear();
			// Footer items keep module load order and are not sorted.
			foreach (var item in tempFooter)
				FooterMenuItems.Add(item);

		}
		private async Task OnNavigateCommandExecuted(SidebarMenuItem item)
		{
			try
			{
				// A group only toggles its expansion and never navigates, even when it has a Url.
				if (item.IsGroup)
				{
					item.IsExpanded = !item.IsExpanded;
					return;
				}

				if (string.IsNullOrWhiteSpace(item.Url))
					return;

				UserDialogs.Instance.ShowLoading();
				// Any URL other than this exact string is navigated to as-is; only this one runs
				// the logout steps below.
				if (item.Url != "Navigation/LoginPage?Logout=true")
				{
					await _navigationService.NavigateAsync(item.Url);
				}
				else
				{

					SheshaAppSettings.IsNotFirstUse = false;

					BlobCache.LocalMachine.InvalidateAll();
					CrossSettings.Current.Remove("Logged In");

					if (Device.OS == TargetPlatform.Android)
					{
						// Unregister runs on a worker thread, and the await makes navigation wait
						// until it finishes.
						await Task.Factory.StartNew(() =>
						{
							var pushNotif = DependencyService.Get<IPushNotifications>();
							pushNotif.Unregister();
						}
													   );
					}

					// The absolute URI replaces the whole navigation stack, so back cannot return
					// to a signed-in page.
					await _navigationService.NavigateAsync(new Uri("/Navigation/RegisterPage", UriKind.Absolute));

					// This is not awaited (async void). Module cleanup can still be running after
					// this method returns and hides the loading dialog.
					AfterLogingOut();
				}
			}
			catch (Exception)
			{
				// Any failure ends the command quietly. The finally block still hides the loading
				// dialog.
				return;
			}
			finally
			{

				UserDialogs.Instance.HideLoading();
			}
		}

		/// <summary>
		/// Every module's AfterLogingOut runs in turn, one after another. A module that throws is
		/// skipped without stopping the rest.
		/// </summary>
		private async void AfterLogingOut()
		{
			var modules = await ModuleLoader.GetModules();
			foreach (var m in modules)
			{
				if (!m.ImplementedInterfaces.Contains(typeof(ISheshaModule)))
					continue;

				try
				{
					var a = m.AsType();
					var module = _unityContainer.Resolve(a);
					await ((ISheshaModule)module).AfterLogingOut();
				}
				catch (Exception)
				{
					// ignored
				}
			}
		}
	}
}
