// Stand-in for Prism 6.3's module catalog contracts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    public enum ModuleState
    {
        NotStarted,
        LoadingTypes,
        ReadyForInitialization,
        Initializing,
        Initialized
    }

    public class ModuleInfo
    {
        public string ModuleName { get; set; }
        public Type ModuleType { get; set; }
        public InitializationMode InitializationMode { get; set; }
        public ModuleState State { get; set; }
    }

    /// <summary>Loads and initialises the catalog's modules (PrismApplication does it here).</summary>
    public interface IModuleManager
    {
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }
        IModuleCatalog AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules => _modules;

        /// <summary>
        /// A repeated name throws here on add; Prism throws DuplicateModuleException later, on
        /// validation.
        /// </summary>
        public IModuleCatalog AddModule(ModuleInfo moduleInfo)
        {
            if (_modules.Any(m => m.ModuleName == moduleInfo.ModuleName))
                throw new InvalidOperationException($"A module named {moduleInfo.ModuleName} is already in the catalog.");
            _modules.Add(moduleInfo);
            return this;
        }
    }
}
