/*
 * Models a circular arc as a curve segment, with a center, radius, start and end angles in
 * degrees, and a flag that decides which way its normals face. TryFromFillet picks a fillet
 * builder by the sign of the radius and passes it a positive magnitude. Linearize cuts the arc
 * into equal-angle chords, and each chord carries the normals that NormalAt gives at its two end
 * angles.
 */
using System.Numerics;
using System.Collections.Generic;

namespace Dravarix.Habitus.Geometry.Curves;

public partial class ArcSegment : CurveSegment
{
    /// <summary>The center of the circle.</summary>
    public Point2D Center { get; }

    public double Radius { get; }

    public double StartAngle { get; }

    public double EndAngle { get; }

    public bool PointsOutside { get; }

    public static ArcSegment? TryFromFillet(in Point2D corner, in Vector2D toPrev, in Vector2D toNext, double radius)
    {
        // Zero falls through both checks and yields null, so the caller can treat the corner as
        // sharp.
        if (radius > 0)
        {
            return TryFromPositiveFillet(in corner, in toPrev, in toNext, radius);
        }

        if (radius < 0)
        {
            return TryFromNegativeFillet(in corner, in toPrev, in toNext, -radius);
        }

        return null;
    }

    public Vector2D NormalAt(double angleDegrees)
    {
        // The complex number has magnitude Radius, so the normal scales with the arc's radius
        // rather than being unit length.
        var c = Complex.FromPolarCoordinates(Radius, angleDegrees / 180 * System.Math.PI);
        return PointsOutside ? (Vector2D)c : (Vector2D)(-c);
    }

    public override IEnumerable<LineSegmentWithNormals> Linearize(double angleToleranceDegrees)
    {
        // The chord count is the rounded-up ratio of sweep to tolerance, and at least 1. For
        // example, a sweep of 90 with tolerance 20 gives ceil(4.5) = 5 chords of 18 degrees each.
        // A zero sweep still gives one chord.
        var numSides = System.Math.Max(1, (int)System.Math.Ceiling(System.Math.Abs((EndAngle - StartAngle) / angleToleranceDegrees)));

        var prev = Start;
        var prevNormal = NormalAt(StartAngle);

        for (int i = 1; i <= numSides; ++i)
        {
            var nextAngle = StartAngle + i * (EndAngle - StartAngle) / numSides;
            var next = PointAt(nextAngle);
            var nextNormal = NormalAt(nextAngle);
            yield return new LineSegmentWithNormals(prev, prevNormal, next, nextNormal);
            prev = next;
            prevNormal = nextNormal;
        }
    }

    public override string ToString() => $"arc from {Start} (angle {StartAngle}) to {End} (angle {EndAngle}) via center {Center}";
}
