/*
 * Counts a group of requirements as met when any one member is met by the given states.
 */
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class OneOfManyRequirement : AbstractMultiRequirement
    {
        /// <summary>
        /// Members A and B yield the caption "Require (A or B)".
        /// </summary>
        public OneOfManyRequirement(params IRequirable[] requirables)
            : base("Require (" + string.Join(" or ", requirables.Select(r => r.ToString()).ToArray()) + ")", requirables)
        {
        }

        public OneOfManyRequirement(string caption, params IRequirable[] requirables)
            : base(caption, requirables)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            // Stops at the first met member; an empty group is never met.
            return Requirements.Any(r => r.IsFulfilledBy(states));
        }
    }
}
