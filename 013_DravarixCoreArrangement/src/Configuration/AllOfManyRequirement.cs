/*
 * Counts a group of requirements as met only when every member is met by the given states.
 */
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class AllOfManyRequirement : AbstractMultiRequirement
    {
        /// <summary>
        /// Members A and B yield the caption "Require (A and B)".
        /// </summary>
        public AllOfManyRequirement(params IRequirable[] requirables)
            : base("Require (" + string.Join(" and ", requirables.Select(r => r.ToString()).ToArray()) + ")", requirables)
        {
        }

        public AllOfManyRequirement(string caption, params IRequirable[] requirables)
            : base(caption, requirables)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            // Stops at the first unmet member; an empty group is always met.
            return Requirements.All(r => r.IsFulfilledBy(states));
        }
    }
}
