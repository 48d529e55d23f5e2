/*
 * Wraps an SANNULUS catalogue geometry element. Every parameter is read as raw text and wrapped in
 * an ExpressionString.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralAnnulus : GeometryElement, IStructuralAnnulus
    {
        public StructuralAnnulus(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SANNULUS)
        {

        }
        /// <summary>
        /// Each property call reads the attribute again and builds a new ExpressionString, so
        /// callers get no cached value.
        /// </summary>
        public ExpressionString YAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PLAX));
        public ExpressionString Angle => new ExpressionString(DbElement.GetString(DbAttributeInstance.PANG));
        /// <summary>
        /// X, Y, Radius and Width read PX, PY, PRAD and PWID.
        /// </summary>
        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));
        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));
        public ExpressionString Radius => new ExpressionString(DbElement.GetString(DbAttributeInstance.PRAD));
        public ExpressionString Width => new ExpressionString(DbElement.GetString(DbAttributeInstance.PWID));
        /// <summary>
        /// The D-prefixed properties read DX, DY, DRAD and DWID, parallel to the four P-prefixed
        /// ones above.
        /// </summary>
        public ExpressionString DX => new ExpressionString(DbElement.GetString(DbAttributeInstance.DX));
        public ExpressionString DY => new ExpressionString(DbElement.GetString(DbAttributeInstance.DY));
        public ExpressionString DRadius => new ExpressionString(DbElement.GetString(DbAttributeInstance.DRAD));
        public ExpressionString DWidth => new ExpressionString(DbElement.GetString(DbAttributeInstance.DWID));
    }
}
