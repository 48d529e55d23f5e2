/*
 * Present property that also collects demands. It is fulfilled when its own Require holds or all
 * collected requirements hold, so with no demands it is fulfilled for any states, since All over
 * an empty set is true.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class DemanderPresentProperty : PresentProperty, IDemanderPresentProperty
    {
        public DemanderPresentProperty(string caption, IPropertyGroup group = null) : base(caption, group)
        {
        }

        private HashSet<IRequirement> Requirements { get; } = new HashSet<IRequirement>();

        IEnumerable<IRequirement> IDemander.Requirements => Requirements;
        /// <summary>
        /// Uses the property caption as the requirement caption.
        /// </summary>
        string IRequirement.Caption => Caption;

        public void Demand(IRequirable requirable)
        {
            Requirements.Add(requirable.Require);
        }

        public bool IsFulfilledBy(StateSet states)
        {
            return Require.IsFulfilledBy(states) || Requirements.All(r => r.IsFulfilledBy(states));
        }
    }
}
