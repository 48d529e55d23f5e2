/*
 * Yes-or-no property whose constructor creates its present state plus one require and one forbid
 * requirement bound to it, so each instance has one fixed pair. The debugger display shows the
 * present caption plus any group caption.
 */
using System.Diagnostics;

namespace Dravarix.Core.Arrangement.Configuration
{
    [DebuggerDisplay("{Debug}")]
    public class PresentProperty : Property, IPresentProperty
    {
        public IPresentState Present { get; }
        public IPropertyGroup Group { get; }

        public IRequirement Require { get; }
        public IRequirement Forbid { get; }

        public PresentProperty(string caption, IPropertyGroup group = null) : base(caption)
        {
            // Interpolating this calls ToString, which returns the Caption already set by the base
            // constructor.
            Present = new PresentState($"{this} present", this);
            Require = new RequireRequirement(this, Present);
            Forbid = new ForbidRequirement(this, Present);
            Group = group;
        }

        private string Debug => $"{Present}{(Group == null ? "" : " " + Group.Caption)}";
    }
}
