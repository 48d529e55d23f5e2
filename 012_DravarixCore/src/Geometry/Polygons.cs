/*
 * Turns panel and extrusion loops into 2D vertex sequences and measures a signed distance from a
 * point to such a polygon. The vertex order defines the edges, closed from last back to first; the
 * distance is negative inside, positive outside, and infinite for an empty polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Geometry
{
    static class Polygons
    {
        internal static IEnumerable<IXYPosition> ToPolygon( this IPanelLoop loop )
        {
            return loop.Vertices.Select( pv => pv.LocalPosition );
        }

        internal static IEnumerable<IXYPosition> ToPolygon( this ILoopElement loop )
        {
            return loop.Vertices.Select( pv => pv.LocalPosition );
        }

        public static IEnumerable<IXYPosition> ToPolygon( this IPanelLike panel )
        {
            // Only the first loop found among direct members is used; a panel without one yields
            // an empty polygon.
            var panelLoop = panel.GetDirectMembersWithType<IPanelLoop>().FirstOrDefault();
            if( panelLoop == null )
                return Enumerable.Empty<IXYPosition>();
            return panelLoop.ToPolygon();
        }

        public static IEnumerable<IXYPosition> ToPolygon( this IExtrusion extrusion )
        {
            var panelLoop = extrusion.GetDirectMembersWithType<ILoopElement>().FirstOrDefault();
            if( panelLoop == null )
                return Enumerable.Empty<IXYPosition>();
            return panelLoop.ToPolygon();
        }

        public static double SignedDistance( this IEnumerable<IXYPosition> polygon, IXYPosition pos )
        {
            // Materialised once because the points are walked three times: bounding box, boundary
            // distance and crossing test.
            var points = polygon.ToList();

            Rectangle bb;
            if( points.BoundingBox( out bb ) )
            {
                var distToEnclosingCube = bb.SignedDistance( pos );
                // More than 1 outside the bounding box, the box distance is returned as is rather
                // than the distance to the polygon edges.
                if( distToEnclosingCube > 1 )
                    return distToEnclosingCube;

                var distance = points.AbsoluteDistanceToBoundary( pos );
                var inside = points.EnclosesPoint( pos );

                if( inside )
                    return -distance;
                return distance;
            }

            return double.PositiveInfinity;
        }

        private static double AbsoluteDistanceToBoundary( this IEnumerable<IXYPosition> polygon, IXYPosition pos )
        {
            // Appending infinity keeps Min from throwing on a sequence with no segments.
            return polygon.LineSegments().Select( seg => seg.Distance( pos ) ).Concat( new[] { double.PositiveInfinity } ).Min();
        }

        private static bool EnclosesPoint( this IEnumerable<IXYPosition> polygon, IXYPosition pos )
        {
            var crossingCount = polygon.LineSegments().Where( seg => seg.TrulyIntersectsLeftRay( pos ) ).Count();
            // Ray casting: an odd number of edge crossings to the left means inside, so 1 or 3
            // crossings give true and 0 or 2 give false.
            return crossingCount % 2 == 1;
        }

        public static bool BoundingBox( this IEnumerable<IXYPosition> polygon, out Rectangle rect )
        {
            var any = false;
            // Starting inverted lets the first ExtendTo set the box to that point; with no points
            // the infinities remain and false is returned.
            rect.XMin = double.PositiveInfinity;
            rect.YMin = double.PositiveInfinity;
            rect.XMax = double.NegativeInfinity;
            rect.YMax = double.NegativeInfinity;

            foreach( var p in polygon )
            {
                any = true;
                rect.ExtendTo( p );
            }

            return any;
        }

        private static IEnumerable<XYBoundedLine> LineSegments( this IEnumerable<IXYPosition> polygon )
        {
            IXYPosition first = null, previous = null;
            foreach( var p in polygon )
            {
                if( previous != null )
                    yield return new XYBoundedLine( previous, p );
                else
                    first = p;
                previous = p;
            }
            // Closes the loop; a single vertex gives one segment from the point to itself.
            if( first != null )
                yield return new XYBoundedLine( previous, first );
        }
    }
}
