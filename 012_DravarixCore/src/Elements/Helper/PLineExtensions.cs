/*
 * Converts a polyline element into line geometry, either a bounded segment from its start to its
 * end or an unbounded line through its start along the Y axis of its orientation.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Geometry;
using Dravarix.Core.Utils;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Helper
{
    public static class PLineExtensions
    {
        public static IBoundedLine ToBoundedLine(this IPLine pLine)
        {
            return new BoundedLine(pLine.Start, pLine.End);
        }

        public static IUnboundedLine ToUnboundedLine(this IPLine pLine)
        {
            return new UnboundedLine(pLine.Start, pLine.Orientation.Y);
        }
    }
}
