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

        public static string AppName => AppInfo.AppName;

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
            var modeleCatracolog = Container.Resolve<IModuleCatalog>();
            // Modules that have started or finished initialising, sorted by type name. The list
            // is read from the catalog on every call, so it follows the modules' states.
            return modeleCatracolog.Modules.Where(e => e.State == ModuleState.Initializing || e.State == ModuleState.Initialized).Select(e => e.ModuleType.GetTypeInfo()).OrderBy(x => x.Name).ToList();
        }
    }
}
