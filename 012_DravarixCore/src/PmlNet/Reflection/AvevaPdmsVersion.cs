/*
 * Reads the host's product name and version by invoking the static GetName and GetVersion methods
 * of PdmsVersion, resolved once, casting each result to string.
 */
using System;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public static class AvevaPdmsVersion
    {
        /// <summary>
        /// Loads the assembly directly rather than through AvevaAssemblies.Core.
        /// </summary>
        private static readonly Type Type =
            ReflectionHelper.GetType(ReflectionHelper.GetAssembly("Aveva.Core"), "PdmsVersion");

        private static readonly StaticFunc GetNameFunc =
            ReflectionHelper.CreateStaticFunc(Type, "GetName");

        private static readonly StaticFunc GetVersionFunc =
            ReflectionHelper.CreateStaticFunc(Type, "GetVersion");

        public static string GetName() => (string)GetNameFunc.Execute();

        public static string GetVersion() => (string)GetVersionFunc.Execute();
    }
}
