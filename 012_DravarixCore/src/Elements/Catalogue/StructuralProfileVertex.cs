/*
 * Wraps an SPVERT vertex of a structural profile, exposing its parameters as ExpressionStrings.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralProfileVertex : Element, IStructuralProfileVertex
    {
        public StructuralProfileVertex(DbElement element) : base(element, DbElementTypeInstance.SPVERT)
        {
        }
        /// <summary>
        /// Every property rereads its attribute text and wraps it anew, with nothing cached.
        /// </summary>
        public ExpressionString X => new ExpressionString(DbElement.GetString(DbAttributeInstance.PX));
        public ExpressionString Y => new ExpressionString(DbElement.GetString(DbAttributeInstance.PY));
        public ExpressionString Radius => new ExpressionString(DbElement.GetString(DbAttributeInstance.PRAD));
        /// <summary>
        /// DX, DY and DRadius read DX, DY and DRAD, matching PX, PY and PRAD above.
        /// </summary>
        public ExpressionString DX => new ExpressionString(DbElement.GetString(DbAttributeInstance.DX));
        public ExpressionString DY => new ExpressionString(DbElement.GetString(DbAttributeInstance.DY));
        public ExpressionString DRadius => new ExpressionString(DbElement.GetString(DbAttributeInstance.DRAD));
    }
}
