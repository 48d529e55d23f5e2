/*
 * Caches in a static dictionary, per attribute name, whether reading that attribute's
 * default-value status on an element succeeds, and treats any exception as not existing. The first
 * answer for a name is reused on every later call, whatever element is supplied.
 */
using System;
using System.Collections.Generic;
using Dravarix.Core.Elements;
using JetBrains.Annotations;

namespace Dravarix.Core.Attributes.Udas
{
    [PublicAPI]
    public static class UdaHelper
    {
        private static readonly IDictionary<string, bool> KnownUdas = new Dictionary<string, bool>();

        /// <summary>
        /// Checks whether the given UDA exists for the element provided by the getElement function.
        /// </summary>
        public static bool ExistsFor([NotNull] string udaName, Func<IElement> getElement)
        {
            if (KnownUdas.TryGetValue(udaName, out var exists))
            {
                return exists;
            }

            var element = getElement();
            // A null element returns false without caching anything, so a later call can still
            // probe.
            if (element == null)
            {
                return false;
            }
            try
            {
                // Only whether this throws matters; the default-value result is discarded.
                var _ = element.Attributes[udaName].HasDefaultValue();
                KnownUdas[udaName] = true;
                return true;
            }
            catch
            {
                KnownUdas[udaName] = false;
                return false;
            }
        }
    }
}
