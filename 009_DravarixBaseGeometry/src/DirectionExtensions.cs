using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Geometry;

public static class DirectionExtensions
{
    public static bool IsValid(this IDirection direction)
    {
        var almostZero = 0.00000001;
        return Math.Abs(direction.X) > almostZero
            || Math.Abs(direction.Y) > almostZero
            || Math.Abs(direction.Z) > almostZero;
    }

    public static IDirection GetOrthogonalTowards(this IDirection baseDirection,
        IDirection rotationDirection)
    {
        return OrientationFactory.CreateWithXY(baseDirection, rotationDirection).Y;
    }

    public static IPlane AsPlaneAt(this IDirection normalDirection, IPosition anchor)
    {
        return new Plane(anchor, normalDirection);
    }

    public static IOrientation ToCameraOrientation(this IDirection viewDirection, double rollAngle)
        => OrientationExtensions.CreateFromCamera(viewDirection, rollAngle);

    /// <summary>
    /// Returns a positive absolute value of the angle in the range [0, 90].
    /// Compare <see cref="Angle(IDirection)"/>.
    /// </summary>
    public static double AbsAngle(this IDirection direction, IDirection other, int? digitsToRound = 1)
    {
        var signedAngle = direction.Angle(other, digitsToRound);
        if (signedAngle > 90)
        {
            return 180 - signedAngle;
        }

        return signedAngle;
    }

    /// <summary>
    /// Returns <see cref="Direction.East"/>, <see cref="Direction.North"/>, or <see cref="Direction.Up"/>
    /// whichever is not parallel to this direction.
    /// <br/>
    /// If none of the known directions is not parallel to this direction, an exception is thrown,
    /// but this should not happen.
    /// </summary>
    public static IDirection FirstNotSameOrOppositeMainDirection(this IDirection direction)
    {
        return direction.FirstNotSameOrOppositeDirection(Direction.East, Direction.North, Direction.Up);
    }

    /// <summary>
    /// Returns an object from <paramref name="others"/> that is not parallel or anti-parallel to
    /// this direction. ("Same or Opposite", as <see cref="IDirection.IsSame(IDirection)"/> is named.)
    /// The search goes through the enumeration in its order, and <c>null</c> objects are skipped.
    /// If not direction is found, an exception will be thrown.
    /// </summary>
    /// <param name="others">
    /// Directions, where the first direction that is not same or opposite direction
    /// of this direction is returned from this one. It must not be the case that all
    /// the given directions lie on a single line, meaning that at least two of the directions
    /// must be neither same nor opposite.
    /// </param>
    public static IDirection FirstNotSameOrOppositeDirection(this IDirection direction, params IDirection[] others)
    {
        foreach(var other in others.Where(o => o != null))
        {
            if(!direction.IsAlmostSameOrOpposite(other))
            {
                return other;
            }
        }
        throw new InvalidOperationException($"Did not find a non-parallel direction to »{direction}« in {string.Join(", ", others.Select(o => $"»{o}«").ToArray())}.");
    }

    /// <summary>
    /// The directions need not be normalized, they will be normalized in the result.
    /// </summary>
    public static IDirection RotateAbout(this IDirection baseDirection, IDirection rotationCenterDirection,
        double degrees)
    {
        // Don't rotate if the rotation amount reduces to an integral multiple of 360 degrees.
        if (Math.Abs(degrees % 360.0) < 0.0001)
        {
            return baseDirection;
        }

        var vector = baseDirection.ToVector();
        var ori = new RotateTransform3D(new AxisAngleRotation3D(rotationCenterDirection.ToVector(), degrees));
        var rotated = ori.Transform(vector);
        return rotated.ToIDirection();
    }

    /// <summary>
    /// The directions need not be normalized, they will be normalized in the result.
    /// </summary>
    public static IDirection RotateTowards(this IDirection baseDirection, IDirection rotationDirection,
        double degrees)
    {
        // Don't rotate if the rotation amount reduces to an integral multiple of 360 degrees.
        if (Math.Abs(degrees % 360.0) < 0.0001)
        {
            return baseDirection;
        }

        if (baseDirection.IsAlmostSameOrOpposite(rotationDirection))
        {
            DravarixLog.Warning("Rotation towards parallel direction is ambigious.");
            // The axis entirely depends on the original direction.
            // Eg. the S(outh)W(est)-U(p) plane rotated towards S(outh), East would be the axis,
            // we need to avoid that and return the N(orth) direction instead.
            return baseDirection.RotateTowards(
                (baseDirection.IsAlmostSameOrOpposite(Direction.East) ? Direction.North : Direction.East),
                degrees);
        }

        // We use orthogonality in which base direction to find a rotation axis.
        var axis = baseDirection.Orthogonal(rotationDirection);

        // The axis needs not be normalized.
        return baseDirection.RotateAbout(axis, degrees);
    }

    /// <summary>
    /// Creates a new direction, that is the result of projecting this direction onto the given plane.
    /// </summary>
    public static IDirection ProjectedOn(this IDirection direction, IPlane plane)
    {
        if (direction == null)
        {
            throw new ArgumentNullException(nameof(direction));
        }
        else if (plane == null)
        {
            throw new ArgumentNullException(nameof(plane));
        }
        else if (direction.IsSameOrOpposite(plane.NormalDirection))
        {
            throw new ArgumentException(
                "The plane's normal direction is parallel to this direction."
                , nameof(plane));
        }

        return OrientationFactory.CreateWithZY(plane.NormalDirection, direction).Y;
    }

    /// <summary>
    /// Returns the middle of two directions about this direction as rotation axis.
    /// </summary>
    public static IDirection Midway(this IDirection direction, IDirection other)
    {
        return direction.RotateTowards(other, 0.5 * direction.Angle(other));
    }

    /// <summary>
    /// Returns direction information relative to the given orientation. For better understanding
    /// of the term "relative", read the documentation of the other direction conversion methods.
    /// </summary>
    public static IDirection ToLocal(this IDirection direction, IOrientation orientation)
    {
        var matrix = orientation.ToWorldToLocalMatrix3D();
        var vector = direction.ToVector();
        var transformedVector = matrix.Transform(vector);
        return transformedVector.ToIDirection();
    }

    /// <summary>
    /// Returns a new direction, that is the same as the transformed, absolute direction
    /// - as if the direction was relative to a local coordinate system specified by the
    /// other orientation - in other words, the given direction is transformed into the
    /// current orientation, assuming it was given relative to the other orientation.
    /// </summary>
    public static IDirection ToWorld(this IDirection direction, IOrientation orientation)
    {
        var matrix = orientation.ToLocalToWorldMatrix3D();
        var vector = direction.ToVector();
        var transformedVector = matrix.Transform(vector);
        return transformedVector.ToIDirection();
    }
}
