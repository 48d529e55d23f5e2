/*
 * Holds cone geometry, an axis, diameter and distance read from PAXI, PDIA and PDIS, for derived
 * cones to extend with their own element type.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal abstract class SolidCone : GeometryElement, ISolidCone
    {
        public SolidCone(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
        
        }

        public ExpressionString Axis  => new (DbElement.GetString(DbAttributeInstance.PAXI));
        public ExpressionString Diameter => new (DbElement.GetString(DbAttributeInstance.PDIA));
        public ExpressionString Distance => new (DbElement.GetString(DbAttributeInstance.PDIS));
    }
