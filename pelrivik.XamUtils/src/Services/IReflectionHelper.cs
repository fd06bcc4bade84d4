using System.Collections.Generic;
using System.Reflection;

namespace pelrivik.XamUtils.Services
{
    public interface IReflectionHelper
    {
        /// <summary>
        /// Assemblies scanned for pluggable types.
        /// </summary>
        IList<Assembly> PelrivikAssemblies { get; }
    }
}
