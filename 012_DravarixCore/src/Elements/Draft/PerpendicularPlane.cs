/*
 * A section plane defined only by an anchor position. The position is stored in POS and converted
 * to and from the database position type.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;

namespace Dravarix.Core.Elements.Draft
{
    internal class PerpendicularPlane : SectionPlane, IPerpendicularPlane
    {
        internal PerpendicularPlane(DbElement element)
            : base(element, DbElementTypeInstance.PPLANE) { }
        
        public IPosition AnchorPosition
        {
            get => DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition();
            set => DbElement.SetAttribute(DbAttributeInstance.POS, value.ToAvevaPosition());
        }
    }
}
