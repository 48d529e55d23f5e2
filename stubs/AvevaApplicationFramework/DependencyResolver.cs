// Stand-in of the CAD host's assembly Aveva.ApplicationFramework: the host's service registry, which 012's
// PmlNet/Reflection/AvevaDependencyResolver reads by reflection. The host stand-in (Stubs.Aveva.HostProject)
// registers the host's services when it starts.
using System;
using System.Collections.Generic;

namespace Aveva.ApplicationFramework
{
    public static class DependencyResolver
    {
        private static readonly Dictionary<Type, object> Implementations = new Dictionary<Type, object>();

        /// <summary>The host's implementation of a service; null where it has none.</summary>
        public static T GetImplementationOf<T>() where T : class =>
            Implementations.TryGetValue(typeof(T), out var implementation) ? (T)implementation : null;

        /// <summary>Set by the host stand-in when it starts.</summary>
        public static void Register<T>(T implementation) where T : class => Implementations[typeof(T)] = implementation;
    }
}
