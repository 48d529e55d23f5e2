using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Geometry;

/// <summary>
/// A circular arc in space from a start point to an end point, turning counter-clockwise about
/// <see cref="Normal"/> by <see cref="AngleRadians"/>.
/// </summary>
public class Arc
{
    private const double RelativeTolerance = 1e-6;

    public Point3D Center { get; }

    public double Radius { get; }

    /// <summary>The axis of the circle; the arc turns about it by the right-hand rule.</summary>
    public Vector3D Normal { get; }

    /// <summary>The unit direction from <see cref="Center"/> to the start point.</summary>
    public Vector3D StartDirection { get; }

    public double AngleRadians { get; }

    private Arc(Point3D center, double radius, Vector3D normal, Vector3D startDirection, double angleRadians)
    {
        Center = center;
        Radius = radius;
        Normal = normal;
        StartDirection = startDirection;
        AngleRadians = angleRadians;
    }

    /// <summary>
    /// The shorter arc from <paramref name="aPosition"/> to <paramref name="bPosition"/> that touches the
    /// line along <paramref name="aDirection"/> at the one and the line along <paramref name="bDirection"/>
    /// at the other. Null where the lines are parallel, or no circle touches both at those points.
    /// </summary>
    public static Arc? TryFromTangents(Vector3D aDirection, Vector3D bDirection, Point3D aPosition, Point3D bPosition)
    {
        var normal = Vector3D.CrossProduct(aDirection, bDirection);
        if (!normal.CanNormalize() || !aDirection.CanNormalize() || !bDirection.CanNormalize())
        {
            return null;
        }

        normal.Normalize();
        var chord = bPosition - aPosition;
        var scale = chord.Length;
        if (scale == 0 || System.Math.Abs(Vector3D.DotProduct(chord, normal)) > RelativeTolerance * scale)
        {
            return null;
        }

        // The center lies on the line through A at right angles to A's tangent, in the plane of the
        // arc, and as far from A as from B.
        var toCenter = Vector3D.CrossProduct(normal, aDirection).Normalized();
        var along = Vector3D.DotProduct(chord, toCenter);
        if (along == 0)
        {
            return null;
        }

        var radius = chord.LengthSquared / (2 * along);
        var center = aPosition + (toCenter * radius);
        radius = System.Math.Abs(radius);
        var fromCenterToB = (bPosition - center).Normalized();
        if (System.Math.Abs(Vector3D.DotProduct(fromCenterToB, bDirection.Normalized())) > RelativeTolerance)
        {
            return null;
        }

        var start = (aPosition - center).Normalized();
        var turn = Vector3D.CrossProduct(start, fromCenterToB);
        var angle = System.Math.Atan2(turn.Length, Vector3D.DotProduct(start, fromCenterToB));
        var axis = turn.CanNormalize() ? turn.Normalized() : normal;
        return new Arc(center, radius, axis, start, angle);
    }

    public override string ToString() => $"arc about {Center} radius {Radius} from {StartDirection} by {AngleRadians} rad around {Normal}";
}
