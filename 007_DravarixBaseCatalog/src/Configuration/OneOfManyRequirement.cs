/*
 * Builds OR-combinations of requirables: the requirement holds when any member requirement holds
 * for a state set. The factory avoids wrapping when it is not needed.
 */
using System.Linq;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Configuration
{
    public partial class OneOfManyRequirement : AbstractMultiRequirement
    {
        public static IRequirement CreateDirectOrOneOfMany(params IRequirable[] requirables)
        {
            return CreateDirectOrOneOfMany(null, requirables);
        }

        /// <summary>
        /// Two or more requirables are wrapped. A single one is returned as its own Require form,
        /// so no one-member OR is built.
        /// </summary>
        public static IRequirement CreateDirectOrOneOfMany(string caption, params IRequirable[] requirables)
        {
            if (requirables.Length > 1)
            {
                return new OneOfManyRequirement(caption, requirables);
            }

            if (requirables.Length == 1)
            {
                return requirables[0].Require;
            }

            // Empty input is only logged at debug level. The returned dummy requirement lets
            // callers go on as if nothing were required.
            DravarixLog.Debug("This method requires at least one IRequirable");
            return new FulfilledDummyRequirement();
        }

        public OneOfManyRequirement(params IRequirable[] requirables) : this(null, requirables)
        {
        }

        /// <summary>
        /// Without a caption, members A and B yield the caption "Require (A or B)".
        /// </summary>
        public OneOfManyRequirement(string caption, params IRequirable[] requirables)
            : base(caption ?? "Require (" + string.Join(" or ", requirables.Select(r => r.ToString()).ToArray()) + ")", requirables)
        {
        }

        /// <summary>
        /// Any stops at the first member that is fulfilled. With no members, the result is false.
        /// </summary>
        public override bool IsFulfilledBy(StateSet states)
        {
            return Requirements.Any(r => r.IsFulfilledBy(states));
        }
    }
}
