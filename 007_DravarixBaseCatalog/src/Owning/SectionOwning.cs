/*
 * Base for ownings whose owner is a section. It exposes the section's element, orientation, pLines
 * and profile, with Type fixed to Section. Subclasses set Side in their constructors and decide
 * through GetTouchOn where a pLine is touched.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Owning
{
    internal abstract class SectionOwning : IOwning
    {
        public abstract IPosition GetTouchOn(IPLineIdentifier pLineKey);

        protected SectionOwning(IAddinSectionElement owning)
        {
            Owning = owning;
            Type = OwningType.Section;
        }

        private IAddinSectionElement Owning { get; }

        public ConnectionSide Side { get; protected set; }

        public OwningType Type { get; }

        public IAddinElement Element => Owning;

        /// <summary>
        /// Virtual so that SectionSteelOwning can substitute the joint orientation for cross
        /// bracing.
        /// </summary>
        public virtual IOrientation Orientation => Owning.Orientation;

        /// <summary>
        /// Looked up again on every access.
        /// </summary>
        public IProfile? ProfileOrNull => ProfileProvider.GetProfileOrNull(Owning);

        public IPLines PLines => Owning.PLines;

        public bool IsValid()
        {
            // The owning stays valid while its section is still usable as an IAddinSectionElement.
            return Owning.IsUsableAs<IAddinSectionElement>();
        }

        public override string ToString()
        {
            return Element.Name;
        }
    }
}
