/*
 * Section owning for a steel joint. The connection side is computed once at construction from the
 * attached section, the owning section and the joint's base side. Orientation and the touch point
 * then branch on which flags that side contains.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System;

namespace Dravarix.Base.Catalog.Owning
{
    internal class SectionSteelOwning : SectionOwning, ISteelOwning
    {
        public SectionSteelOwning(IAddinSectionElement attached, IAddinSectionElement owning, IAddinJointElement joint)
            : base(owning)
        {
            Attached = attached;
            Joint = joint;
            // Computed only here, so later changes to the elements do not update Side.
            Side = ConnectionSideHelpers.GetFullSideForSection(attached, owning, ConnectionSideHelpers.GetBaseSide(Joint), out _);
        }

        private IAddinSectionElement Attached { get; }

        public IAddinJointElement Joint { get; }

        public override IOrientation Orientation
        {
            get
            {
                // Only cross-bracing sides take the joint's orientation. All others take the
                // owning section's orientation.
                if (!Side.IsPartlyIn(ConnectionSide.CrossBracing))
                {
                    return base.Orientation;
                }

                return Joint.Orientation;
            }
        }

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            if (identifier is null)
            {
                throw new ArgumentException($"For Owning Sections, a valid pLine is required, not »{identifier}«");
            }

            // Parallel connections project the joint position onto the unbounded pLine.
            if (Side.IsPartlyIn(ConnectionSide.Parallel))
            {
                return PLines[identifier].ToUnboundedLine().NearestPointTo(Joint.Position);
            }

            // Coupling picks a pLine end. When the Z axes of the owning and attached sections
            // differ beyond tolerance 0.5, the Start flag selects the pLine's Start. When they
            // match, the Start flag selects its End, and the absence of Start selects Start.
            if (Side.IsPartlyIn(ConnectionSide.Coupling))
            {
                if (!Orientation.Z.IsAlmostSame(Attached.Orientation.Z, 0.5))
                {
                    return Side.IsPartlyIn(ConnectionSide.Start) ? PLines[identifier].Start : PLines[identifier].End;
                }

                return Side.IsPartlyIn(ConnectionSide.Start) ? PLines[identifier].End : PLines[identifier].Start;
            }

            // Otherwise, the nearest point on the unbounded pLine to the attached section's
            // unbounded centerline.
            return PLines[identifier].ToUnboundedLine().NearestPointTo(Attached.AsUnboundedCenterline());
        }
    }
}
