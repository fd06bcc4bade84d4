using System;
using System.Threading.Tasks;
using pelrivik.Gallery.Services;
using pelrivik.Gallery.Views;
using pelrivik.XamUtils.Models;
using pelrivik.XamUtils.Services;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Prism.Unity;

namespace pelrivik.Gallery
{
    /// <summary>
    /// The gallery module that hold the registrations for the prism framework
    /// </summary>
    public class GalleryModule : BaseModule, IModule, ISheshaModule
    {
        /// <summary>
        /// The internal version of the unity container
        /// </summary>
        private IUnityContainer _unityContainer;

        /// <summary>
        /// Cached across all module instances; filled on first use of DataClient from the module
        /// loader's container.
        /// </summary>
        private static IDataService _dataClient;

        /// <summary>
        /// Initialises a new instance of the <see cref="GalleryModule"/> class.
        /// </summary>
        /// <param name="unityContainer">The container.</param>
        public GalleryModule(IUnityContainer unityContainer)
        {
            // Kept for Initialize, which registers the page for navigation after construction.
            _unityContainer = unityContainer;

            // register this module sevices as a contaienr controlled lifetime manager and turn it into a singleton 
            if (!_unityContainer.IsRegistered<IDataService>())
            {
                // Registered once per container as a singleton, so every resolver shares one
                // DataService and its local table.
                _unityContainer.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {

            // Makes MyGalleryPage reachable by name through the Prism navigation service.
            _unityContainer.RegisterTypeForNavigation<MyGalleryPage>();

        }

        /// <summary>
        /// Synchronize the data use within the application
        /// </summary>
        /// <returns></returns>
        public override async Task Synchronise()
        {
            // Pulls the backend gallery into the local store; a failing pull propagates to the
            // caller of Synchronise.
            await DataClient.GetOnlineGallery();
        }

        /// <summary>
        /// Referecne back to the data repository of this module
        /// </summary>
        public static IDataService DataClient => _dataClient ?? (_dataClient = ModuleLoader.Container.Resolve<IDataService>());

        /// <summary>
        /// The after login initialize asynchronous.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public override async Task AfterLoginInitAsync()
        {
            // Same pull as Synchronise, run once the user has logged in so the gallery is current.
            await DataClient.GetOnlineGallery();
        }
    }
}
