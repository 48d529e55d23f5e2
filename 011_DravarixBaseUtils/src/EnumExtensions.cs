using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Utils
{
    public static class EnumExtensions
    {
        /// <summary>
        /// All values of the enum, less the given ones.
        /// </summary>
        public static IEnumerable<T> Items<T>(params T[] except) where T : struct, IConvertible
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Where(e => !except.Contains(e));
        }

        /// <summary>
        /// Whether this flags value shares a bit with any of the others.
        /// </summary>
        public static bool IsPartlyIn<T>(this T enu, params T[] others) where T : struct, IConvertible
        {
            var asNum = Convert.ToUInt64(enu);
            return others.Any(other => (asNum & Convert.ToUInt64(other)) != 0);
        }
    }
}
