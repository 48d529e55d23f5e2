/*
 * Wraps an SRECTANGLE catalogue geometry element. Its parameters are read as text and wrapped in
 * ExpressionString on each access.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralRectangle : GeometryElement, IStructuralRectangle
    {
        public StructuralRectangle(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SRECTANGLE)
        {

        }
        /// <summary>
        /// The Y axis comes from PLAX, as in StructuralProfile and StructuralAnnulus.
        /// </summary>
        public ExpressionString YAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PLAX));
        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));
        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));
        /// <summary>
        /// The lengths come from PXLE and PYLE, beside the PX and PY position values.
        /// </summary>
        public ExpressionString XLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PXLE));
        public ExpressionString YLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.PYLE));
        /// <summary>
        /// The D-prefixed set reads DX, DY, DXL and DYL. Note that DXLength maps to DXL, not to a
        /// name built from PXLE.
        /// </summary>
        public ExpressionString DX => new ExpressionString(DbElement.GetString(DbAttributeInstance.DX));
        public ExpressionString DY => new ExpressionString(DbElement.GetString(DbAttributeInstance.DY));
        public ExpressionString DXLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.DXL));
        public ExpressionString DYLength => new ExpressionString(DbElement.GetString(DbAttributeInstance.DYL));
    }
}
