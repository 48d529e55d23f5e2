/*
 * Bulk helpers that spread demands over several demanders or several requirables. DemandOneOf
 * first wraps the requirables into a single OneOfManyRequirement and demands that one object.
 */
using System.Collections.Generic;

namespace Dravarix.Core.Arrangement.Configuration
{
    public static class DemanderExtensions
    {
        /// <summary>
        /// Each demander receives the same requirable.
        /// </summary>
        public static void Demand(this IEnumerable<IDemander> demanders, IRequirable requirable)
        {
            foreach (IDemander demander in demanders)
            {
                demander.Demand(requirable);
            }
        }

        public static void Demand(this IDemander demander, IEnumerable<IRequirable> requirables)
        {
            foreach (IRequirable requirable in requirables)
            {
                demander.Demand(requirable);
            }
        }

        public static void Demand(this IDemander demander, params IRequirable[] requirables)
        {
            foreach (IRequirable requirable in requirables)
            {
                demander.Demand(requirable);
            }
        }

        public static void DemandOneOf(this IDemander demander, params IRequirable[] requirables)
        {
            demander.Demand(new OneOfManyRequirement(requirables));
        }
        /// <summary>
        /// One shared OneOfManyRequirement instance is built before the loop, so every demander
        /// holds the very same object.
        /// </summary>
        public static void DemandOneOf(this IEnumerable<IDemander> demanders, params IRequirable[] requirables)
        {
            IRequirable requirable = new OneOfManyRequirement(requirables);
            foreach (IDemander demander in demanders)
            {
                demander.Demand(requirable);
            }
        }
    }
}
