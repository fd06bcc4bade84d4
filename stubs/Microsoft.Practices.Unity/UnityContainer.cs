// Stand-in for Unity 4's Microsoft.Practices.Unity container API: each call is handed to a Unity 5
// container, which does the work.
using System;
using System.Linq;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer : IDisposable
    {
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);
        IUnityContainer RegisterInstance(Type t, string name, object instance);
        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);
        bool IsRegistered(Type t, string name);
    }

    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer _inner = new global::Unity.UnityContainer();

        public UnityContainer()
        {
            // Constructors in the app ask for this API's IUnityContainer, so the wrapper stands in
            // for itself.
            _inner.RegisterInstance(typeof(IUnityContainer), null, this, new global::Unity.Lifetime.ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Asked for an interface that is not registered; the host may answer it from elsewhere
        /// (Prism answers from Xamarin.Forms' DependencyService).
        /// </summary>
        public Func<Type, object> ResolveUnregistered { get; set; }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            _inner.RegisterType(from, to, name, lifetimeManager?.Create(), injectionMembers.Select(m => m.Create()).ToArray());
            return this;
        }

        /// <summary>
        /// Every instance is kept for the container's lifetime, whereas Unity 4 takes the lifetime
        /// manager as an argument.
        /// </summary>
        public IUnityContainer RegisterInstance(Type t, string name, object instance)
        {
            _inner.RegisterInstance(t, name, instance, new global::Unity.Lifetime.ContainerControlledLifetimeManager());
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            // Unity alone throws for an unregistered interface. Here ResolveUnregistered is asked
            // first, and a null answer falls through to that throw.
            if (t.IsInterface && ResolveUnregistered != null && !_inner.IsRegistered(t, name))
            {
                var found = ResolveUnregistered(t);
                if (found != null)
                    return found;
            }
            try
            {
                return _inner.Resolve(t, name, resolverOverrides.Select(o => o.Create()).ToArray());
            }
            catch (global::Unity.ResolutionFailedException ex)
            {
                throw new ResolutionFailedException(t, name, ex);
            }
        }

        public bool IsRegistered(Type t, string name) => _inner.IsRegistered(t, name);

        public void Dispose() => _inner.Dispose();
    }

    /// <summary>
    /// This carries only a message and the inner exception, without Unity 4's TypeRequested and
    /// NameRequested.
    /// </summary>
    public class ResolutionFailedException : Exception
    {
        public ResolutionFailedException(Type t, string name, Exception inner)
            : base($"Resolution of {t.FullName} ({name ?? "no name"}) failed: {inner.Message}", inner)
        {
        }
    }

    public abstract class LifetimeManager
    {
        internal abstract global::Unity.Lifetime.ITypeLifetimeManager Create();
    }

    /// <summary>One instance per container.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.ITypeLifetimeManager Create() => new global::Unity.Lifetime.ContainerControlledLifetimeManager();
    }

    public abstract class InjectionMember
    {
        internal abstract global::Unity.Injection.InjectionMember Create();
    }

    /// <summary>Builds the type with the constructor taking these values (none: the parameterless one).</summary>
    public class InjectionConstructor : InjectionMember
    {
        private readonly object[] _values;

        public InjectionConstructor(params object[] values)
        {
            _values = values;
        }

        internal override global::Unity.Injection.InjectionMember Create() => new global::Unity.Injection.InjectionConstructor(_values);
    }

    public abstract class ResolverOverride
    {
        internal abstract global::Unity.Resolution.ResolverOverride Create();
    }

    /// <summary>Gives the constructor parameter of this name the value, whatever is registered.</summary>
    public class ParameterOverride : ResolverOverride
    {
        private readonly string _name;
        private readonly object _value;

        public ParameterOverride(string parameterName, object parameterValue)
        {
            _name = parameterName;
            _value = parameterValue;
        }

        internal override global::Unity.Resolution.ResolverOverride Create() => new global::Unity.Resolution.ParameterOverride(_name, _value);
    }

    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager = null) where TTo : TFrom
            => container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager);

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name, LifetimeManager lifetimeManager = null) where TTo : TFrom
            => container.RegisterType(typeof(TFrom), typeof(TTo), name, lifetimeManager);

        public static IUnityContainer RegisterType<T>(this IUnityContainer container, string name, LifetimeManager lifetimeManager = null)
            => container.RegisterType(typeof(T), typeof(T), name, lifetimeManager);

        public static IUnityContainer RegisterType(this IUnityContainer container, Type from, Type to, string name = null)
            => container.RegisterType(from, to, name, null);

        public static IUnityContainer RegisterInstance<T>(this IUnityContainer container, T instance)
            => container.RegisterInstance(typeof(T), null, instance);

        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
            => (T)container.Resolve(typeof(T), null, overrides);

        public static T Resolve<T>(this IUnityContainer container, string name, params ResolverOverride[] overrides)
            => (T)container.Resolve(typeof(T), name, overrides);

        public static object Resolve(this IUnityContainer container, Type t, params ResolverOverride[] overrides)
            => container.Resolve(t, null, overrides);

        public static bool IsRegistered<T>(this IUnityContainer container) => container.IsRegistered(typeof(T), null);

        public static bool IsRegistered(this IUnityContainer container, Type t) => container.IsRegistered(t, null);
    }
}
