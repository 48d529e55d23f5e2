/*
 * Defines the PPoint base that holds the point number and z-axis expression, together with two
 * point kinds built on it. An axial point is given by axis and distance, and a Cartesian point by
 * X, Y, Z and direction. Each subclass passes its own element type to the internal base
 * constructor. Every expression is read from the element and wrapped anew on each access, so
 * values always reflect the current database state.
 */
using Aveva.Core.Database;
using Aveva.Core.Utilities;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class PPointElement : Element, IPPointElement
    {
        /// <summary>
        /// The expected type is supplied by each derived point kind.
        /// </summary>
        internal PPointElement(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
        
        }
        
        public int Number => DbElement.GetInteger(DbAttributeInstance.NUMB);

        public ExpressionString ZAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZAXI));
    }

    internal class AxialPPoint : PPointElement, IAxialPPoint
    {
        internal AxialPPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTAXIS)
        {
        
        }
        
        public ExpressionString Axis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PAXI));

        public ExpressionString Distance => new ExpressionString(DbElement.GetString(DbAttributeInstance.PDIS));
    }

    internal class CartesianPPoint : PPointElement, ICartesianPPoint
    {
        internal CartesianPPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTCAR)
        {
        
        }
        
        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));

        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));

        public ExpressionString Z => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZ));

        public ExpressionString Direction => new ExpressionString(DbElement.GetString(DbAttributeInstance.PTCD));
    }
