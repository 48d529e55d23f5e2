/*
 * Represents a 3D direction as three components, normalized only when built from two positions.
 * Its tolerant comparisons use the angle in degrees from Vector3D.AngleBetween, rounded to one
 * digit by default. OrientedAngle signs that angle about an axis by projecting both directions
 * into the plane orthogonal to it. Orthogonal gives the normalized cross product that the
 * orientation code uses to build axes. IsSame and IsSameOrOpposite compare components exactly,
 * without tolerance.
 */
using System;
using System.Diagnostics;
using System.Windows.Media.Media3D;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Geometry;

[DebuggerDisplay("Dir {" + nameof(DebugDisplay) + "}")]
public class Direction : IDirection
{
    public Direction(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    /// <summary>
    /// Auto-normalizes the vector between the provided positions.
    /// </summary>
    public Direction(IPosition from, IPosition to)
    {
        if (from == null)
        {
            throw new ArgumentNullException(nameof(from));
        }
        else if (to == null)
        {
            throw new ArgumentNullException(nameof(to));
        }

        var vector = to.ToPoint() - from.ToPoint();
        var length = vector.Length;
        // A zero-length vector is left as (0,0,0) instead of being divided into NaN components.
        if (length > 0)
        {
            vector /= length;
        }

        X = vector.X;
        Y = vector.Y;
        Z = vector.Z;
    }

    /// <summary>
    /// East, North and Up are the unit +X, +Y and +Z axes.
    /// </summary>
    public static readonly IDirection East = new Direction(1, 0, 0);

    public static readonly IDirection West = new Direction(-1, 0, 0);

    public static readonly IDirection North = new Direction(0, 1, 0);

    public static readonly IDirection South = new Direction(0, -1, 0);

    public static readonly IDirection Up = new Direction(0, 0, 1);

    public static readonly IDirection Down = new Direction(0, 0, -1);

    public double X { get; }

    public double Y { get; }

    public double Z { get; }

    private string DebugDisplay
    {
        get
        {
            // Components below 1e-8 are omitted, e.g. (0.6, -0.8, 0) shows as "E 0.6 S 0.8 ".
            var almostZero = 0.00000001;
            var absX = Math.Abs(X);
            var absY = Math.Abs(Y);
            var absZ = Math.Abs(Z);
            return (absX < almostZero ? "" : X < 0 ? $"W {Math.Abs(X)} " : $"E {Math.Abs(X)} ")
                + (absY < almostZero ? "" : Y < 0 ? $"S {Math.Abs(Y)} " : $"N {Math.Abs(Y)} ")
                + (absZ < almostZero ? "" : Z < 0 ? $"D {Math.Abs(Z)} " : $"U {Math.Abs(Z)} ");
        }
    }

    public double Angle(IDirection other, int? digitsToRound = 1)
    {
        if (other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        var result = Vector3D.AngleBetween(this.ToVector(), other.ToVector());
        // Rounding happens before any tolerance check sees the angle, so each Almost test compares
        // the rounded value unless a caller passes null.
        if(digitsToRound != null)
        {
            result = Math.Round(result, digitsToRound.Value);
        }
        return result;
    }

    public double Dot(IDirection other)
    {
        if (other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        return X * other.X + Y * other.Y + Z * other.Z;
    }

    public double OrientedAngle(IDirection toDirection, IDirection aboutAxis, int? digitsToRound = 1)
    {
        if (toDirection == null)
        {
            throw new ArgumentNullException(nameof(toDirection));
        }
        else if (aboutAxis == null)
        {
            throw new ArgumentNullException(nameof(aboutAxis));
        }

        // Same within tolerance gives 0 and opposite gives 180 regardless of the axis, so an
        // opposite pair is never reported as -180.
        if (IsAlmostSame(toDirection))
        {
            return 0;
        }
        else if (IsAlmostOpposite(toDirection))
        {
            return 180.0;
        }

        // Component of this direction orthogonal to the axis; GetOrthogonalTowards throws through
        // Orthogonal if this lies exactly along the axis.
        var thisInPlane = aboutAxis.GetOrthogonalTowards(this);

        double angle;
        // When the target lies along the axis it has no in-plane component, so the unprojected
        // angle is used, negated when the target points against the axis.
        if (aboutAxis.IsAlmostSameOrOpposite(toDirection))
        {
            // Edge case.
            angle = Angle(toDirection);

            if (aboutAxis.IsAlmostOpposite(toDirection))
            {
                angle = -angle;
            }
        }
        else
        {
            var otherInPlane = aboutAxis.GetOrthogonalTowards(toDirection);

            angle = thisInPlane.Angle(otherInPlane);

            if (!thisInPlane.IsAlmostSameOrOpposite(otherInPlane))
            {
                // Example: East to North about Up gives cross product Up, so the result is +90;
                // about Down the cross product is opposite the axis and the result is -90.
                var crossProductResult = thisInPlane.Orthogonal(otherInPlane);
                var isRotatedRight = aboutAxis.IsAlmostOpposite(crossProductResult);
                if (isRotatedRight)
                {
                    angle = -angle;
                }
            }
        }

        // fix the rather non-deterministic arc-cos computation
        if ((Math.Abs(angle) % 180.0) < 0.0001)
        {
            // 180 degrees indicates the directions are almost opposite
            return Math.Abs(angle);
        }
        // Snaps to whole degrees when the magnitude's remainder modulo 90 is within
        // DegreesTolerance, which catches values just above 0, 90 or 180 but not values just below
        // them.
        if((Math.Abs(angle) % 90.0) < RectilinearDirection.DegreesTolerance)
        {
            // 90 degrees indicates the directions are almost orthogonal
            angle = Math.Round(angle);
        }
        if (digitsToRound != null)
        {
            return Math.Round(angle, digitsToRound.Value);
        }
        return angle;
    }

    public IDirection Opposite() => new Direction(-X, -Y, -Z);

    public IDirection Orthogonal(IDirection other)
    {
        if (other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        var orthogonal = Vector3D.CrossProduct(this.ToVector(), other.ToVector());
        // Only an exactly zero cross product throws, so nearly parallel inputs pass; order
        // matters: East.Orthogonal(North) is Up, North.Orthogonal(East) is Down.
        if (orthogonal.X == 0 && orthogonal.Y == 0 && orthogonal.Z == 0)
        {
            throw new ArgumentException("The two directions are colinear.");
        }

        orthogonal.Normalize();
        return orthogonal.ToIDirection();
    }

    public bool IsOrthogonalTo(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance)
    {
        if (other == null)
        {
            throw new ArgumentNullException(nameof(other));
        }

        return Math.Abs(Angle(other) - 90.0) < tolerance;
    }

    public bool IsAlmostSame(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance)
    {
        if (other == null)
        {
            return false;
        }

        // A null argument yields false rather than throwing, unlike Angle and Dot.
        return Angle(other) <= tolerance;
    }

    public bool IsAlmostOpposite(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance)
    {
        if (other == null)
        {
            return false;
        }

        return (180.0 - Angle(other)) <= tolerance;
    }

    public bool IsAlmostSameOrOpposite(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance)
    {
        if (other == null)
        {
            return false;
        }

        var angle = Angle(other);
        return angle <= tolerance || (180 - angle) <= tolerance;
    }

    public bool IsSame(IDirection other)
    {
        if (other == null)
        {
            return false;
        }

        // Exact floating-point equality, so (1,0,0) and a slightly rotated copy such as
        // (0.9999999,0.0004,0) differ.
        return X == other.X && Y == other.Y && Z == other.Z;
    }

    public bool IsSameOrOpposite(IDirection other)
    {
        if (other == null)
        {
            return false;
        }

        var otherX = other.X;
        var otherY = other.Y;
        var otherZ = other.Z;
        return (X == otherX && Y == otherY && Z == otherZ) || (X == -otherX && Y == -otherY && Z == -otherZ);
    }

    public override string ToString() => DebugDisplay;
}
