/*
 * Collects requirements in a set and acts as a requirement itself, fulfilled only when every
 * collected one holds for the given states. The same requirement demanded twice is kept once. With
 * nothing demanded, IsFulfilledBy is true because All over an empty set is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dravarix.Core.Arrangement.Configuration
{
    public abstract class Demander : IDemander
    {
        public string Caption { get; }

        public IRequirement Require => this;
        IEnumerable<IRequirement> IDemander.Requirements => Requirements;
        private HashSet<IRequirement> Requirements { get; } = new HashSet<IRequirement>();

        protected Demander(string caption)
        {
            Caption = caption;
        }

        public void Demand(IRequirable requirable)
        {
            Requirements.Add(requirable.Require);
        }

        public bool IsFulfilledBy(StateSet states)
        {
            return Requirements.All(r => r.IsFulfilledBy(states));
        }
    }
}
