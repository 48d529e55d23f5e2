/*
 * Wraps a database element with VERTEX as its expected type, taking position, local position and
 * fillet radius from VertexLike.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    internal class Vertex : VertexLike, IVertex
    {
        internal Vertex(DbElement dbElement) : base(dbElement, DbElementTypeInstance.VERTEX)
        {
        }
    }
}
