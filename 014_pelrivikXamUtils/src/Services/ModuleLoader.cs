using Akavache;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace pelrivik.XamUtils.Services
{
    public static class ModuleLoader
    {
        /// <summary>
        /// Must be set before Modules or GetModules is used; both resolve services from it.
        /// </summary>
        public static IUnityContainer Container { get; set; }

        [Obsolete("use GetModules()")]
        public static IList<TypeInfo> Modules
        {
            get
            {
                var referencePelrivikAssemblies = Container.Resolve<IReflectionHelper>();
                var allPelrivikAssemlys = referencePelrivikAssemblies.PelrivikAssemblies.ToList();
                var types = allPelrivikAssemlys.SelectMany(e => e.DefinedTypes).ToList();
                var modules = types.Where(x => x.ImplementedInterfaces.Contains(typeof(ISheshaModule))).OrderBy(x => x.Name).ToList();
                return modules;
            }
        }

        public async static Task<IList<TypeInfo>> GetModules()
        {
            // The type list is cached under "Modules" in the local blob cache, so later calls
            // return the stored list without reading the catalog again.
            return await Akavache.BlobCache.LocalMachine.GetOrCreateObject("Modules", () =>
            {
                var modeleCatracolog = Container.Resolve<IModuleCatalog>();
                // Only modules whose state is Initializing at the first uncached call are listed,
                // sorted by type name.
                return modeleCatracolog.Modules.Where(e => e.State == ModuleState.Initializing).Select(e => e.ModuleType.GetTypeInfo()).OrderBy(x => x.Name).ToList();
            });
        }
    }
}
