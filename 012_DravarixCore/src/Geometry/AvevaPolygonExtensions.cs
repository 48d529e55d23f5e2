/*
 * Extracts the outline of a panel or an extrusion as 2D positions. Each public overload takes the
 * first direct loop member and maps its vertices, in order, to their local XY positions. The
 * result is a lazily evaluated sequence.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Geometry;

internal static class AvevaPolygonExtensions
{
    internal static IEnumerable<IXYPosition> ToPolygon(this IPanelLoop loop)
        => loop.Vertices.Select( pv => pv.LocalPosition );

    internal static IEnumerable<IXYPosition> ToPolygon(this ILoopElement loop)
        => loop.Vertices.Select( pv => pv.LocalPosition );

    public static IEnumerable<IXYPosition> ToPolygon(this IPanelLike panel)
    {
        // Only the first loop is used. Without a loop, an empty sequence is returned instead of
        // null.
        var loop = panel.GetDirectMembersWithType<IPanelLoop>().FirstOrDefault();
        return loop?.ToPolygon()??Enumerable.Empty<IXYPosition>();
    }
    public static IEnumerable<IXYPosition> ToPolygon(this IExtrusion extrusion)
    {
        var loop = extrusion.GetDirectMembersWithType<ILoopElement>().FirstOrDefault();
        return loop?.ToPolygon()??Enumerable.Empty<IXYPosition>();
    }
}
