/*
 * Obtains the host's resource manager and window manager through the resolver's generic
 * GetImplementationOf method, closed once over each manager interface type, and wraps each result
 * in its reflection wrapper.
 */
using System;
using System.Windows.Forms;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public static class AvevaDependencyResolver
    {
        private static readonly Type DependencyResolverType =
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFramework, "DependencyResolver");

        private static readonly IStaticFunc GetResourceManagerFunc =
            ReflectionHelper.CreateStaticGenericFunc(DependencyResolverType, "GetImplementationOf",
                new[] { AvevaResourceManager.ResourceManagerType });

        private static readonly IStaticFunc GetWindowManagerFunc =
            ReflectionHelper.CreateStaticGenericFunc(DependencyResolverType, "GetImplementationOf",
                new[] { AvevaWindowManager.WindowManagerType });

        /// <summary>
        /// Each call runs the lookup again and returns a new wrapper around whatever the resolver
        /// returns.
        /// </summary>
        public static AvevaResourceManager GetResourceManager() =>
            new AvevaResourceManager(GetResourceManagerFunc.Execute());

        public static AvevaWindowManager GetWindowManager() =>
            new AvevaWindowManager(GetWindowManagerFunc.Execute());
    }
}
