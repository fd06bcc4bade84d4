// Stand-in for Prism.Unity.Forms 6.3's PrismApplication: its constructor builds the module catalog
// and the Unity container, registers the app's and the platform's types, initialises the modules
// and then calls OnInitialized, which navigates to the first page.
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Unity
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IUnityContainer container);
    }

    public abstract class PrismApplication : Application
    {
        public const string NavigationServiceName = "UnityPageNavigationService";

        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory(CreateViewModel);
            ModuleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog();
            Container = new UnityContainer { ResolveUnregistered = FromDependencyService };
            Container.RegisterInstance(typeof(IModuleCatalog), null, ModuleCatalog);
            Container.RegisterType(typeof(INavigationService), typeof(UnityPageNavigationService), NavigationServiceName, null);
            Container.RegisterType(typeof(Prism.Services.IPageDialogService), typeof(Prism.Services.PageDialogService), null, null);
            RegisterTypes();
            initializer?.RegisterTypes(Container);
            NavigationService = CreateNavigationService(null);
            InitializeModules();
            ModalPopped += OnModalPopped;
            OnInitialized();
        }

        public IUnityContainer Container { get; }

        public INavigationService NavigationService { get; }

        public IModuleCatalog ModuleCatalog { get; }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected abstract void RegisterTypes();

        protected abstract void OnInitialized();

        /// <summary>
        /// Each module the catalog makes available is resolved, cast to IModule and initialised, in
        /// catalog order.
        /// </summary>
        private void InitializeModules()
        {
            foreach (var info in ModuleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable && m.State == ModuleState.NotStarted))
            {
                info.State = ModuleState.Initializing;
                var module = (IModule)Container.Resolve(info.ModuleType);
                module.Initialize();
                info.State = ModuleState.Initialized;
            }
        }

        private INavigationService CreateNavigationService(Page page)
        {
            var navigationService = Container.Resolve<INavigationService>(NavigationServiceName);
            ((IPageAware)navigationService).Page = page;
            return navigationService;
        }

        private object CreateViewModel(object view, Type viewModelType)
        {
            return view is Page page
                ? Container.Resolve(viewModelType, new ParameterOverride("navigationService", CreateNavigationService(page)))
                : Container.Resolve(viewModelType);
        }

        /// <summary>
        /// Interfaces nobody registered are looked up in Xamarin.Forms' DependencyService.
        /// </summary>
        private static object FromDependencyService(Type type)
        {
            var get = typeof(DependencyService).GetMethods().First(m => m.Name == nameof(DependencyService.Get) && m.GetParameters().Length == 1);
            return get.MakeGenericMethod(type).Invoke(null, new object[] { DependencyFetchTarget.GlobalInstance });
        }

        /// <summary>
        /// A modal page closed by the system back button gets the same calls as one closed by GoBackAsync.
        /// </summary>
        private void OnModalPopped(object sender, ModalPoppedEventArgs e)
        {
            if (PageNavigationService.IsPopping)
                return;
            var parameters = new NavigationParameters();
            PageLifecycle.NavigatedFrom(e.Modal, parameters);
            PageLifecycle.NavigatedTo(PageLifecycle.Displayed(MainPage.Navigation.ModalStack.LastOrDefault() ?? MainPage), parameters);
            PageLifecycle.Destroy(e.Modal);
        }
    }

    public class UnityPageNavigationService : PageNavigationService
    {
        private readonly IUnityContainer _container;

        public UnityPageNavigationService(IUnityContainer container)
        {
            _container = container;
        }

        protected override Page CreatePage(string name)
        {
            return _container.IsRegistered(typeof(object), name) ? _container.Resolve(typeof(object), name) as Page : null;
        }
    }

    public static class UnityExtensions
    {
        /// <summary>
        /// Registers the page for navigation under its class name or the name given; it is built
        /// with its parameterless constructor, or (having none) with the one Unity picks, its
        /// parameters resolved from the container.
        /// </summary>
        public static IUnityContainer RegisterTypeForNavigation<TView>(this IUnityContainer container, string name = null) where TView : Page
        {
            var members = typeof(TView).GetConstructor(Type.EmptyTypes) != null ? new InjectionMember[] { new InjectionConstructor() } : new InjectionMember[0];
            return container.RegisterType(typeof(object), typeof(TView), name ?? typeof(TView).Name, null, members);
        }
    }
}
