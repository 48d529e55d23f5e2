/*
 * Wraps a flat section-plane element and reads and writes its anchor position (POS) and normal
 * (NORM). Values are converted between the database position and direction types and the library's
 * geometry interfaces. The Plane property builds one plane value from both attributes, and
 * splitting a plane stores it back as the two attributes.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;

namespace Dravarix.Core.Elements.Draft
{
    internal class FlatPlane : SectionPlane, IFlatPlane
    {
        internal FlatPlane(DbElement element)
            : base(element, DbElementTypeInstance.FPLANE) { }

        public IPosition AnchorPosition
        {
            get
            {
                var pos = DbElement.GetPosition(DbAttributeInstance.POS);
                return pos.ToIPosition();
            }
            set => DbElement.SetAttribute(DbAttributeInstance.POS, value.ToAvevaPosition());
        }

        public IDirection NormalDirection
        {
            get
            {
                var dir = DbElement.GetDirection(DbAttributeInstance.NORM);
                return dir.ToIDirection();
            }
            set => DbElement.SetAttribute(DbAttributeInstance.NORM, value.ToAvevaDirection());
        }

        public IPlane Plane
        {
            // Each read fetches both attributes again and builds the plane from the normal at the
            // anchor. Nothing is cached, so the result always reflects what is currently stored.
            get => NormalDirection.AsPlaneAt(AnchorPosition);
            set
            {
                // The anchor is written before the normal, each through its own property setter.
                // If writing the normal throws, the new anchor has already been handed to the
                // element.
                AnchorPosition = value.AnchorPosition;
                NormalDirection = value.NormalDirection;
            }
        }
    }
}
