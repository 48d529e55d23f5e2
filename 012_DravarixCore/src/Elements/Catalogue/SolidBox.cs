/*
 * Holds the box geometry shared by positive and negative boxes: position X, Y, Z and the lengths
 * along each axis. Each value is read from its attribute as a new ExpressionString on every
 * access. PositiveSolidBox only fixes the SBOX type.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal abstract class SolidBox : GeometryElement,ISolidBox
    {
        /// <summary>
        /// Derived boxes supply their element type: SBOX for the positive box and NSBOX for the
        /// negative one.
        /// </summary>
        public SolidBox(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
            
        }

        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));

        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));

        public ExpressionString Z => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZ));

        public ExpressionString XLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PXLE));

        public ExpressionString YLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PYLE));

        public ExpressionString ZLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZLE));
    }

    internal class PositiveSolidBox : SolidBox, IPositiveSolidBox
    {
        public PositiveSolidBox(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SBOX)
        {
            
        }
        
    }
}
