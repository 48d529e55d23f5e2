/*
 * Collects the Require form of each given requirable into a single requirement that keeps the
 * list, so subclasses can combine the members' results.
 */
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    public abstract class AbstractMultiRequirement : AbstractRequirement, IMultiRequirement
    {
        protected AbstractMultiRequirement(string caption, IRequirable[] requirables) : base(caption)
        {
            Requirements = requirables.Select(r => r.Require).ToArray();
        }

        public System.Collections.Generic.ICollection<IRequirement> Requirements { get; }
    }
}
