using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Geometry
{
    public static class Polygons
    {
        /// <summary>
        /// Returns distance to outside if pos is outside the polygon
        /// Returns signed distance to boundary if pos is inside the polygon
        /// </summary>
        public static double SignedDistance(this IEnumerable<IXYPosition> polygon, IXYPosition pos)
        {
            IList<IXYPosition> positions = polygon.ToList();

            // First quick check: bounding box.
            if (BoundingBox(positions, out Rectangle rectangle))
            {
                // Since positions has at least one element, this operation should succeed.
                double signedDistance = rectangle.SignedDistance(pos);
                if (signedDistance > 1)
                {
                    // If more than 1 cm outside the binding box, it can't be inside the area.
                    return signedDistance;
                }

                // Might be inside polygon: secondary check: line segments.
                signedDistance = AbsoluteDistanceToBoundary(positions, pos);
                if (positions.EnclosesPoint(pos))
                {
                    return -signedDistance;
                }

                return signedDistance;
            }

            return double.PositiveInfinity;
        }

        private static double AbsoluteDistanceToBoundary(this IEnumerable<IXYPosition> polygon, IXYPosition pos) => LineSegments(polygon).Select(seg => seg.Distance(pos)).Concat(Enumerable.Repeat(double.PositiveInfinity, 1)).Min();

        private static bool EnclosesPoint(this IEnumerable<IXYPosition> polygon, IXYPosition pos) => LineSegments(polygon).Where(seg => seg.TrulyIntersectsLeftRay(pos)).Count() % 2 == 1;

        public static bool BoundingBox(this IEnumerable<IXYPosition> polygon, out Rectangle rect)
        {
            bool any = false;
            rect.XMin = double.PositiveInfinity;
            rect.YMin = double.PositiveInfinity;
            rect.XMax = double.NegativeInfinity;
            rect.YMax = double.NegativeInfinity;
            foreach (IXYPosition pos in polygon)
            {
                any = true;
                rect.ExtendTo(pos);
            }

            return any;
        }

        private static IEnumerable<XYBoundedLine> LineSegments(this IEnumerable<IXYPosition> polygon)
        {
            IXYPosition first = null;
            IXYPosition previous = null;
            foreach (IXYPosition next in polygon)
            {
                if (previous == null)
                {
                    first = next;
                }
                else
                {
                    yield return new XYBoundedLine(previous, next);
                }

                previous = next;
            }

            if (first != null)
            {
                // Go round: the last with the first.
                yield return new XYBoundedLine(previous, first);
            }
        }
    }
}
