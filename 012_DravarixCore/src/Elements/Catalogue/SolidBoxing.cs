/*
 * Holds the boxing geometry shared by positive and negative boxings: an axis expression with X and
 * Z lengths, each re-read from its attribute on every access. PositiveSolidBoxing only fixes the
 * BOXING element type.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal abstract class SolidBoxing : GeometryElement, ISolidBoxing
    {
        public SolidBoxing(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
            
        }
       
        public ExpressionString Axis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PAXI));


        public ExpressionString XLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PXLE));


        public ExpressionString ZLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZLE)); 
    }

    internal class PositiveSolidBoxing : SolidBoxing, IPositiveSolidBoxing
    {
        public PositiveSolidBoxing(DbElement dbElement) : base(dbElement, DbElementTypeInstance.BOXING)
        {
            
        }
        
    }
