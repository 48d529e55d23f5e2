using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    public static class VectorMath
    {
        public static bool IsFinite(this double x) => double.NegativeInfinity < x && x < double.PositiveInfinity;

        public static double UnnormalizedDistanceTowardsPoint(this in Point3D start, in Vector3D dir, in Point3D other) =>
            Vector3D.DotProduct(other - start, dir) / dir.LengthSquared;

        public static double UnnormalizedDistanceTowardsLine(this in Point3D posA, in Vector3D dirA, in Point3D posB, in Vector3D dirB)
        {
            // we're getting the vector between the lines - dirA x dirB:
            Vector3D short2Normal = Vector3D.CrossProduct(dirA, dirB);
            // factor lambda:
            // alpha = dirA*lambda times direction of shortest distance from a to b
            // posB = posA + alpha + mu * dirB <=>
            // posB = posA + dirA*lambda + normal(dirA x dirB)*f + mu * dirB
            // posB = posA + dirA*lambda + mu * dirB
            // dirB x posB = dirB x posA + dirB x dirA * lambda + 0
            // dirA with dirB can give us lambda - by comparing dirA x (...) on both sides
            Vector3D lambdaPlaneNormal = Vector3D.CrossProduct(dirB, short2Normal);
            double denominator = Vector3D.DotProduct(dirA, lambdaPlaneNormal);
            return Vector3D.DotProduct(posB - posA, lambdaPlaneNormal) / denominator;
        }
    }
}
