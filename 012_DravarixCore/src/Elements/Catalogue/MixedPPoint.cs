/*
 * Extends the PPoint base with X, Y, Z and axis expressions read from PX, PY, PZ and PAXI. Like
 * the base Number and ZAxis, each one is read afresh and wrapped in a new ExpressionString on
 * every access.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class MixedPPoint : PPointElement, IMixedPPoint
    {
        internal MixedPPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTMIX)
        {
        
        }


        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));

        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));

        public ExpressionString Z => new ExpressionString(DbElement.GetString(DbAttributeInstance.PZ));

        public ExpressionString Axis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PAXI));
    }
