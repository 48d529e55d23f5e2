/*
 * Requirement that holds when the state set contains the property. ForbidRequirement uses the
 * negated test.
 */
using Dravarix.Core.Arrangement.PipeSupport;
using System;
using System.Linq;

namespace Dravarix.Core.Arrangement.Configuration
{
    internal class RequireRequirement : AbstractPresentRequirement, IPresentRequirement
    {
        public RequireRequirement(IPresentProperty property, IState presentState) : base($"Require {property}", property, presentState) { }

        public override bool IsFulfilledBy(StateSet states)
        {
            return states.Contains(Property);
        }
    }
}
