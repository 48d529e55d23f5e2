/*
 * Shared base for vertex wrappers. Position is written as a world position into POS, LocalPosition
 * reads POS back keeping only X and Y, and the fillet radius is read from FRAD.
 */
using Aveva.Core.Database;
using Aveva.Core.Geometry.Paml;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class VertexLike : Element, IVertexLike
    {
        protected VertexLike(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
        }

        public IPosition Position
        {
            set => DbElement.SetWorldPosition(DbAttributeInstance.POS, value);
        }

        public IXYPosition LocalPosition
        {
            get
            {
                var position = DbElement.GetPosition(DbAttributeInstance.POS);
                // Z is dropped, so a stored (100, 50, 20) reads as (100, 50).
                return XYPositionExtensions.Create(position.X, position.Y);
            }
        }

        public double FilletRadius => DbElement.GetDouble(DbAttributeInstance.FRAD);
    }
}
