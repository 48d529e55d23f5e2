/*
 * WPF vector helpers that return parameters in multiples of a direction's length; callers check
 * IsFinite.
 */
using System.Windows.Media.Media3D;

namespace Dravarix.Core.Geometry
{
    internal static class VectorMath
    {
        public static bool IsFinite(this double x)
        {
            return double.NegativeInfinity < x && x < double.PositiveInfinity;
        }

        public static double UnnormalizedDistanceTowardsPoint(
            this in Point3D start, 
            in Vector3D dir, 
            in Point3D other)
        {
            Vector3D dist = other - start;
            double num = Vector3D.DotProduct(dist, dir);
            Vector3D normalized = dir;
            // Returns the parameter t for which start + t·dir is nearest to other; a zero dir
            // gives 0/0, which is NaN.
            return num / normalized.LengthSquared;
        }

        public static double UnnormalizedDistanceTowardsLine(
            this in Point3D posA, 
            in Vector3D dirA, 
            in Point3D posB, 
            in Vector3D dirB)
        {
            Vector3D n = Vector3D.CrossProduct(dirA, dirB);
            Vector3D n1 = Vector3D.CrossProduct(dirB, n);

            double f = Vector3D.DotProduct(dirA, n1);

            // n1 is normal to the plane holding line B and the common perpendicular. Parallel
            // lines make n1 zero, so f is zero and the result is NaN.
            return Vector3D.DotProduct(posB - posA, n1) / f;
        }
    }
}
