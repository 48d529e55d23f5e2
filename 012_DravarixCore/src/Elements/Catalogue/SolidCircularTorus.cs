/*
 * Holds the torus geometry shared by positive and negative circular tori: two axis expressions
 * from PAAX and PBAX and a diameter from PDIA. Each value is read afresh on every access, and the
 * positive torus only fixes SCTORUS.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal abstract class SolidCircularTorus : GeometryElement,ISolidCircularTorus
    {
        /// <summary>
        /// Derived tori supply SCTORUS or NSCTORUS as the expected type.
        /// </summary>
        public SolidCircularTorus(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
            
        }
        public ExpressionString AAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PAAX));

        public ExpressionString BAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PBAX));

        public ExpressionString Diameter => new ExpressionString(DbElement.GetString(DbAttributeInstance.PDIA));
    }

    internal class PositiveSolidCircularTorus : SolidCircularTorus, IPositiveSolidCircularTorus
    {
        public PositiveSolidCircularTorus(DbElement dbElement) : base(dbElement,DbElementTypeInstance.SCTORUS )
        {
            
        }
    }
}
