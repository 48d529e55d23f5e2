using System.Collections;
using System.Linq;
using System.Reflection;
using Dravarix.Core.PmlNet.Reflection;

namespace Dravarix.Core.Interop.Design.Internal
{
    /// <summary>
    ///     Internals of the host's user interface that it does not publish, read by reflection.
    /// </summary>
    internal static class DruidInternals
    {
        /// <summary>
        ///     The table of the host's user interface objects (gadgets, canvases, tools) that its token manager keeps;
        ///     empty if the token manager holds none.
        /// </summary>
        public static IDictionary GetDruidTokenTable()
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var tokenManager = AvevaReflection.UI_TokenManager;
            var fields = tokenManager.GetFields(flags).Select(f => f.GetValue(null));
            var properties = tokenManager.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(null, null));
            return fields.Concat(properties).OfType<IDictionary>().FirstOrDefault() ?? new Hashtable();
        }
    }
}
