/*
 * A stepped section plane made of an extrusion direction stored in DIR plus position children, one
 * per step point.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    internal class SteppedPlane : SectionPlane, ISteppedPlane
    {
        internal SteppedPlane(DbElement element)
            : base(element, DbElementTypeInstance.SPLANE) { }

        public IDirection ExtrusionDirection
        {
            get => DbElement.GetWorldDirection(DbAttributeInstance.DIR);
            set => DbElement.SetWorldDirection(DbAttributeInstance.DIR, value);
        }

        /// <summary>
        /// Each call creates a new position child as the last member, so call order fixes point
        /// order. The position is set only after the child exists.
        /// </summary>
        public IPositionElement AddPositionAtEnd(IPosition position)
        {
            var posElement = CreateAsLastMember<IPositionElement>(DbElementTypeInstance.WPOS);
            posElement.Position = position;
            return posElement;
        }
    }
}
