/*
 * Wraps an SPROFILE geometry element, made of a Y-axis expression and vertex members.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class StructuralProfile : GeometryElement, IStructuralProfile
    {
        public StructuralProfile(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SPROFILE)
        {
        }
        /// <summary>
        /// A new ExpressionString is built from PLAX on every access.
        /// </summary>
        public ExpressionString YAxis => new ExpressionString(DbElement.GetString(DbAttributeInstance.PLAX));

        /// <summary>
        /// Yields only the IStructuralProfileVertex members, in member order.
        /// </summary>
        public IEnumerable<IStructuralProfileVertex> Vertices => Members.OfType<IStructuralProfileVertex>();
    }
}
