using System.Windows.Media.Media3D;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Geometry;


using Dravarix.Base.Geometry;
public static class DirectionExtensions
{
    /// <summary>
    /// Returns the result of projecting this direction onto the given <paramref name="plane"/> along the plane's normal
    /// direction. <b><see cref="IDirection.FlipNormal"/> has no effect here.</b>
    /// </summary>
    /// <exception cref="ArgumentNullException">If any of the arguments are null</exception>
    /// <exception cref="ArgumentException">If the <paramref name="direction"/> is parallel to the <paramref name="plane"/>'s
    ///     normal direction.</exception>
    /// <remarks>
    /// This operation may round the resulting new directions <see cref="IDirection.X"/>,
    /// <see cref="IDirection.Y"/>, and <see cref="IDirection.Z"/> values. However, no value of the new direction
    /// should be off by more than 0.000001 compared to <paramref name="direction"/>.
    /// </remarks>
    public static IDirection ProjectedOn(this IDirection direction, IPlane plane)
    {
        if (direction == null)
            throw new ArgumentNullException(nameof(direction));
        if (plane == null)
            throw new ArgumentNullException(nameof(plane));
        // The projection would be a zero vector when the direction runs along the normal, so that
        // case is rejected first.
        if (direction.IsSameOrOppositePml(plane.NormalDirection))
            throw new ArgumentException("The plane's normal direction is parallel to this direction.", nameof(plane));
        // Building a frame with the normal as Z and this direction as a Y hint makes the new Y the
        // direction's unit component lying in the plane.
        return OrientationFactory.CreateWithZY(plane.NormalDirection, direction).Y;
    }
    
    public static IDirection RotateTowards(this IDirection baseDirection, IDirection rotationDirection, double degrees)
    {
        // Whole turns, including 0 and negative multiples, return the same instance unchanged and
        // skip the conversion round trip.
        if (degrees % 360 == 0)
            return baseDirection;
        var direction = baseDirection.ToPdmsDirection();
        direction.RotateTowards(rotationDirection.ToPdmsDirection(), degrees);
        return direction.ToIDirection();
    }

    public static IDirection RotateAbout(this IDirection baseDirection, IDirection rotationCenterDirection, 
                                         double degrees)
    {
        if (degrees % 360 == 0)
            return baseDirection;
        var direction = baseDirection.ToPdmsDirection();
        direction.RotateAbout(rotationCenterDirection.ToPdmsDirection(), degrees);
        return direction.ToIDirection();
    }

    /// <summary>
    /// The result is the unit direction perpendicular to baseDirection in the plane it spans with
    /// rotationDirection, on rotationDirection's side; parallel inputs throw.
    /// </summary>
    public static IDirection GetOrthogonalTowards(this IDirection baseDirection, IDirection rotationDirection)
    {
        var result = OrientationFactory.CreateWithXY(baseDirection, rotationDirection);
        return result.Y;
    }

    internal static IDirection ToIDirection(this Aveva.Core.Geometry.Direction direction) =>
        new Direction(direction.East, direction.North, direction.Up);
    internal static IDirection ToIDirection(this in Vector3D vector) =>
        new Direction(vector.X, vector.Y, vector.Z);
    
    internal static Vector3D ToVector(this IDirection direction) =>
        new Vector3D(direction.X, direction.Y, direction.Z);
    
    internal static Aveva.Core.Geometry.Direction ToPdmsDirection(this IDirection direction)
    {
        // Fields are set one by one from X, Y and Z, mapped to East, North and Up in that order.
        var pdmsDirection = Aveva.Core.Geometry.Direction.Create();
        pdmsDirection.East = direction.X;
        pdmsDirection.North = direction.Y;
        pdmsDirection.Up = direction.Z;
        return pdmsDirection;
    }

    internal static IDirection ToIDirection(this Aveva.Core.Maths.Geometry.D3Vector original) =>
        new Direction(original.X, original.Y, original.Z);
    public static IDirection Midway(this IDirection direction, IDirection other) => 
        direction.ToPdmsDirection().Midway(other.ToPdmsDirection()).ToIDirection();

    public static IPlane AsPlaneAt(this IDirection normalDirection, IPosition anchor) => new Plane(anchor, normalDirection);

    internal static Aveva.Core.Maths.Geometry.D3Vector ToD3Vector(this IDirection direction) =>
        Aveva.Core.Maths.Geometry.D3Vector.Create(direction.X, direction.Y, direction.Z);

    /// <summary>
    /// <para>Returns an orientation useful for the current camera, the given view direction and the
    /// given roll angle.
    /// You can use <see cref="OrientationFactory.CreateFromCamera(IDirection,IDirection)"/> to determine an ideal angle. This orientation will ensure that
    /// the Y-direction of the camera looks up-ward, based on the given roll angle.</para>
    /// <para>Use <see langword="this"/> view direction from the perspective of the eyes. This is the opposite direction
    /// of what the <see cref="Camera"/> expects.</para>
    /// Typical values for <paramref name="rollAngle"/> are:<br/>
    /// <list type="bullet">
    /// <item>  0: Looking north</item>
    /// <item> 90: Looking west</item>
    /// <item>180: Looking south</item>
    /// <item>270: Looking east</item>
    /// </list>
    /// </summary>
    public static IOrientation ToCameraOrientation(this IDirection viewDirection, double rollAngle) =>
        OrientationFactory.CreateFromCamera(viewDirection, rollAngle);

    /// <summary>angle between zero and ninety</summary>
    public static double AbsAngle(this IDirection direction, IDirection other, int? digitsToRound = 1)
    {
        var angle = direction.Angle(other, digitsToRound);
        // Folds an obtuse angle onto its supplement, for example 120 becomes 60, so the result
        // ignores sense along the line.
        return angle <= 90.0 ? angle : 180.0 - angle;
    }

    /// <summary>
    /// Returns the first direction of <paramref name="others"/> that is not the same or the opposite of
    /// <paramref name="direction"/>. Null arguments are ignored. If there is no such direction, throws an
    /// <exception cref="InvalidOperationException"/>.
    /// </summary>
    public static IDirection FirstNotSameOrOppositeDirection(this IDirection direction, params IDirection[] others)
    {
        // Uses the tolerant 0.5 degree test, so a direction within half a degree of parallel is
        // also skipped.
        var direction0 = others.Where(o => o != null).FirstOrDefault(o => !direction.IsAlmostSameOrOpposite(o));
        if (direction0 != null)
            return direction0;
        // Null entries are listed in the message as empty text between the markers.
        var othersStr = string.Join(", ", others.Select(o => $"»{o}«").ToArray());
        throw new InvalidOperationException($"Did not find a non-parallel direction to »{direction}« in {othersStr}.");
    }
}
