/*
 * Extends the PPoint base with a position expression from PTCPOS and a direction from PTCD, the
 * same direction attribute that the Cartesian point reads.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class PositionPPoint : PPointElement, IPositionPPoint
    {
        internal PositionPPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTPOS)
        {
        
        }
        
        public ExpressionString Position => new ExpressionString(DbElement.GetString(DbAttributeInstance.PTCPOS));

        public ExpressionString Direction => new ExpressionString(DbElement.GetString(DbAttributeInstance.PTCD));
    }
