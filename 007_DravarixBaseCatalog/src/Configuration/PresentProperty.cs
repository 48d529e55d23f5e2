/*
 * Models a property that is either present in a state set or not. Each instance makes one present
 * state, a requirement that the property is present and one that it is absent, and registers with
 * a group at construction if one is given.
 */
using System;
using System.Diagnostics;

namespace Dravarix.Base.Catalog.Configuration
{
    [DebuggerDisplay("{" + nameof(Debug) + "}")]
    public class PresentProperty : Property, IPresentProperty
    {
        public PresentProperty(string caption, IPropertyGroup group = null) : base(caption)
        {
            Group = group;
            // Registration happens before Present exists, so the group must not read Present
            // during Register; PropertyGroup's Register only stores the property.
            Group?.Register(this);
            // The interpolation uses ToString, so caption "Bolt" gives "Bolt present", "Require
            // Bolt" and "Forbid Bolt".
            Present = new PresentState($"{this} present", this);
            Require = new RequireRequirement(this, Present);
            Forbid = new ForbidRequirement(this, Present);
        }

        public IPropertyGroup Group { get; }
        public IPresentState Present { get; }
        public IRequirement Require { get; }
        public IRequirement Forbid { get; }

        private string Debug => $"{Present}{(Group == null ? "" : " " + Group.Caption)}";
    }

    public abstract class AbstractPresentRequirement : AbstractRequirement, IPresentRequirement
    {
        protected AbstractPresentRequirement(string caption, IPresentProperty property, IState presentState) : base(caption)
        {
            Property = property;
            PresentState = presentState;
        }

        protected IState PresentState { get; }
        public IPresentProperty Property { get; }
        IProperty IPropertyRequirement.Property => Property;
    }

    internal class RequireRequirement : AbstractPresentRequirement
    {
        public RequireRequirement(IPresentProperty property, IState presentState) :
            base(string.Format("Require {0}", property), property, presentState)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            return states.Contains(Property);
        }
    }

    internal class ForbidRequirement : AbstractPresentRequirement
    {
        public ForbidRequirement(IPresentProperty property, IState presentState) :
            base(string.Format("Forbid {0}", property), property, presentState)
        {
        }

        public override bool IsFulfilledBy(StateSet states)
        {
            // Exact negation of RequireRequirement, so for any state set exactly one of the two
            // holds.
            return !states.Contains(Property);
        }
    }
}
