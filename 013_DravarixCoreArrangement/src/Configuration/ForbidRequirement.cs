/*
 * Requirement that holds exactly when the state set does not contain the property, the negation of
 * RequireRequirement.
 */
using Dravarix.Core.Arrangement.PipeSupport;
using System;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    internal class ForbidRequirement : AbstractPresentRequirement, IPresentRequirement
    {
        public ForbidRequirement(IPresentProperty property, IState presentState) : base($"Forbid {property}", property, presentState) { }

        public override bool IsFulfilledBy(StateSet states)
        {
            return !states.Contains(Property);
        }
    }
}
