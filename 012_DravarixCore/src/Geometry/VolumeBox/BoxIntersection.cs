/*
 * Tests two oriented boxes for overlap with the separating axis test. The candidate axes are the
 * face normals of both boxes plus the Orthogonal of each non-parallel pair of normals. Both boxes'
 * corners are projected onto each axis, and any axis with disjoint ranges proves there is no
 * overlap.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Geometry.VolumeBox
{
    public static class BoxIntersection
    {
        public static bool DoOverlap(IVolumeBox boxA, IVolumeBox boxB, bool countTouchingAsOverlap)
        {
            ICollection<IDirection> SeparatingAxes = GetSeparatingAxes(boxA, boxB);

            // Corners are materialized once and reused for every axis.
            ICollection <IPosition> cornersA = boxA.Corners.ToArray();
            ICollection<IPosition> cornersB = boxB.Corners.ToArray();

            foreach (IDirection axis in SeparatingAxes)
            {
                if (DoNotOverlap(axis, cornersA, cornersB, countTouchingAsOverlap))
                    return false;
            }

            // No axis separated the boxes. With no faces there are no axes, so the result is true.
            return true;
        }

        private static ICollection<IDirection> GetSeparatingAxes(IVolumeBox boxA, IVolumeBox boxB)
        {
            IDirection[] boxAFaces = boxA.InwardPointingFaces.Select((IPlane p) => p.NormalDirection).ToArray();
            IDirection[] boxBFaces = boxB.InwardPointingFaces.Select((IPlane p) => p.NormalDirection).ToArray();

            List<IDirection> axes = new List<IDirection>();

            //Add directions from the faces of each normal
            foreach (IDirection axis in boxAFaces)
            {
                // Nearly same or opposite normals give the same projection, so only the first of
                // them is kept, checked against axes from both boxes.
                if (!axes.Any((IDirection a) => a.IsAlmostSameOrOpposite(axis, 0.5)))
                    axes.Add(axis);
            }

            foreach (IDirection axis in boxBFaces)
            {
                if (!axes.Any((IDirection a) => a.IsAlmostSameOrOpposite(axis, 0.5)))
                    axes.Add(axis);
            }

            //Add cross-combination of the others
            foreach (IDirection boxAFace in boxAFaces)
            {
                foreach (IDirection boxBFace in boxBFaces)
                {
                    // Parallel or opposite face normals give no usable cross direction, so that
                    // pair is skipped.
                    if (boxAFace.IsAlmostSameOrOpposite(boxBFace, 0.5))
                        continue;

                    IDirection candidate = boxAFace.Orthogonal(boxBFace);
                    if (!axes.Any((IDirection a) => a.IsAlmostSameOrOpposite(candidate, 0.5)))
                        axes.Add(candidate);
                }
            }

            return axes;
        }

        private static bool DoNotOverlap(
            IDirection dir, 
            ICollection<IPosition> cornersA, 
            ICollection<IPosition> cornersB, 
            bool countTouchingAsOverlap)
        {
            // Projections are signed distances along a line through the origin, so both boxes are
            // measured on one scale.
            IUnboundedLine axis = Position.Origin.AsUnboundedLine(dir);

            //Project the points of each volume box onto that line
            GetDistances(axis, cornersA, out double minProjectionA, out double maxProjectionA);
            GetDistances(axis, cornersB, out double minProjectionB, out double maxProjectionB);

            if (countTouchingAsOverlap)
            {
                // Touching counts as overlap here: ranges [0,2] and [2,5] are not separated, while
                // the strict branch below separates them.
                return minProjectionB > maxProjectionA || maxProjectionB < minProjectionA;
            }
            else
            {
                return minProjectionB >= maxProjectionA || maxProjectionB <= minProjectionA;
            }
        }

        private static void GetDistances(IUnboundedLine line, ICollection<IPosition> points, out double min, out double max)
        {
            min = double.MaxValue;
            // double.MinValue is the most negative value, so the first point sets both bounds.
            // With no points, the bounds stay reversed and the axis counts as separating.
            max = double.MinValue;

            foreach(IPosition point in points)
            {
                double newDist = line.DirectedDistance(point);

                if (newDist < min)
                    min = newDist;

                if (newDist > max)
                    max = newDist;
            }
        }
    }
}
