/*
 * Lets a present property collect requirements from other requirables. It counts as fulfilled when
 * it is present itself or when every collected requirement holds. The extension methods spread
 * Demand calls across many demanders or many requirables.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    public class DemanderPresentProperty : PresentProperty, IDemanderPresentProperty
    {
        private readonly HashSet<IRequirement> _requirements = new HashSet<IRequirement>();

        public DemanderPresentProperty(string caption, IPropertyGroup group = null) : base(caption, group)
        {
        }

        public ICollection<IRequirement> Requirements => _requirements;
        string IRequirement.Caption => Caption;

        /// <summary>
        /// Stores the requirable's Require requirement; the HashSet drops a requirement it already
        /// holds, judged by that requirement's own equality.
        /// </summary>
        public void Demand(IRequirable requirable)
        {
            _requirements.Add(requirable.Require);
        }

        /// <summary>
        /// Checks the property's own Require first and stops there if it holds; with nothing
        /// demanded, All over the empty set yields true, so the result is then always true.
        /// </summary>
        public bool IsFulfilledBy(StateSet states)
        {
            return Require.IsFulfilledBy(states) ||
                   _requirements.All(r => r.IsFulfilledBy(states));
        }
    }

    public static class DemanderExtensions
    {
        public static void Demand<T>(this IEnumerable<T> demanders, IRequirable requirable)
            where T : IDemander
        {
            foreach (var demander in demanders)
            {
                demander.Demand(requirable);
            }
        }

        public static void Demand(this IDemander demander, IEnumerable<IRequirable> requirables)
        {
            foreach (var requirable in requirables)
            {
                demander.Demand(requirable);
            }
        }

        public static void Demand(this IDemander demander, params IRequirable[] requirables)
        {
            foreach (var requirable in requirables)
            {
                demander.Demand(requirable);
            }
        }

        public static void DemandOneOf(this IDemander demander, params IRequirable[] requirables)
        {
            demander.Demand(OneOfManyRequirement.CreateDirectOrOneOfMany(requirables));
        }

        public static void DemandOneOf(this IEnumerable<IDemander> demanders, params IRequirable[] requirables)
        {
            // Built once and shared, so every demander receives the same requirement object rather
            // than one each.
            var requirable = OneOfManyRequirement.CreateDirectOrOneOfMany(requirables);
            foreach (var demander in demanders)
            {
                demander.Demand(requirable);
            }
        }
    }
}
