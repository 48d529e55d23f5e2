/*
 * Immutable 3D direction whose X, Y and Z components map to east, north and up. It can be built
 * from raw components, from two positions, or from PML text parsed by the external Direction type.
 * Only the two-position constructor normalizes, so Dot and the exact comparisons depend on how an
 * instance was built. Three comparison families coexist: exact component equality, angle within a
 * tolerance in degrees, and the external type's parallel tests in the Pml methods.
 */
using System;
using System.Windows.Media.Media3D;
using Dravarix.Core.Utils;
using static Dravarix.Core.Geometry.PositionExtensions;


namespace Dravarix.Core.Geometry;

public class Direction : IDirection
{
    public static readonly IDirection East = new Direction(1, 0, 0);
    public static readonly IDirection West = new Direction(-1, 0, 0);
    public static readonly IDirection North = new Direction(0, 1, 0);
    public static readonly IDirection South = new Direction(0, -1, 0);
    public static readonly IDirection Up = new Direction(0, 0, 1);
    public static readonly IDirection Down = new Direction(0, 0, -1);
    
    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    /// <summary>
    /// Components are stored as given, without normalizing.
    /// </summary>
    public Direction(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public Direction(IPosition from, IPosition to)
    {
        if (from == null) throw new ArgumentNullException(nameof(from));
        if (to == null) throw new ArgumentNullException(nameof(to));
        // Example: (0,0,0) to (3,4,0) has length 5 and gives (0.6,0.8,0). Coincident positions
        // skip the division and give (0,0,0).
        var direction = to.ToPoint() - from.ToPoint();
        var length = direction.Length;
        if (length > 0)
        {
            direction /= length;
        }
        X = direction.X;
        Y = direction.Y;
        Z = direction.Z;
    }

    public Direction(string pmlFormat)
    {
        // An empty string also throws ArgumentNullException.
        if (string.IsNullOrEmpty(pmlFormat)) throw new ArgumentNullException(nameof(pmlFormat));
        var direction = Aveva.Core.Geometry.Direction.Create(pmlFormat);
        X = direction.East;
        Y = direction.North;
        Z = direction.Up;
    }

    public override string ToString() => (DirectionExtensions.ToPdmsDirection(this)).ToString();

    public static bool TryParse(string text, out IDirection position)
    {
        if (Aveva.Core.Geometry.Direction.Parse(text, out Aveva.Core.Geometry.Direction dir, out _))
        {
            position = dir.ToIDirection();
            return true;
        }
        // On failure the out value is null despite its non-nullable type, so read it only after a
        // true result.
        position = null!;
        return false;
    }
    
    public double Angle(IDirection other, int? digitsToRound = 1)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        // Vector3D.AngleBetween returns degrees from 0 to 180. Rounding to one digit is the
        // default, and a null digitsToRound keeps the raw value.
        var angle = Vector3D.AngleBetween(this.ToVector(), other.ToVector());
        return digitsToRound.HasValue
            ? Math.Round(angle, digitsToRound.Value)
            : angle;
    }

    public double Dot(IDirection other)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        // This is the raw product of components; it equals the cosine of the angle only when both
        // directions have length 1.
        return X * other.X + Y * other.Y + Z * other.Z;
    }

    public double OrientedAngle(IDirection toDirection, IDirection aboutAxis, int? digitsToRound = 1)
    {
        if (toDirection == null) throw new ArgumentNullException(nameof(toDirection));
        if (aboutAxis == null) throw new ArgumentNullException(nameof(aboutAxis));
        // Builds a frame with aboutAxis as Z and this direction as X, then reads toDirection's
        // offset in it. Atan2 of the offset's Y and X gives a signed angle in degrees.
        var translator = OrientationFactory.CreateWithZX(aboutAxis, this).AsPlaneAt(Position.Origin);
        var toDirInTermsOfThis = translator.NearestOffsetTo(new Position(toDirection.X, toDirection.Y, toDirection.Z));

        var value = Math.Atan2(toDirInTermsOfThis.Y, toDirInTermsOfThis.X) * 180.0 / Math.PI;
        // When either offset component is exactly zero, the result is rounded to a whole number,
        // whatever digitsToRound says.
        if (toDirInTermsOfThis.Y == 0 || toDirInTermsOfThis.X == 0)
            return Math.Round(value); // special cases '0', '-90', '90' or '-180' come back as '-0' or '-180' under certain conditions
        return digitsToRound.HasValue ? Math.Round(value, digitsToRound.Value) : value;
    }

    public IDirection Opposite() => new Direction(-X, -Y, -Z);
    
    public IDirection Orthogonal(IDirection other)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        // The cross product depends on order: East.Orthogonal(North) is Up and
        // North.Orthogonal(East) is Down. Only an exactly zero product throws; nearly colinear
        // inputs are still normalized.
        var getNormalized = Vector3D.CrossProduct(this.ToVector(), other.ToVector());
        if (getNormalized.X == 0 && getNormalized.Y == 0 && getNormalized.Z == 0)
            throw new ArgumentException("The two directions are colinear.");
        getNormalized.Normalize();
        return getNormalized.ToIDirection();
    }

    public bool IsOrthogonalTo(IDirection other, double tolerance = 0.5)
    {
        if (other == null) throw new ArgumentNullException(nameof(other));
        // Angle is rounded to one digit first, and the bound is strict: 89.5 degrees differs by
        // exactly 0.5 and fails with the default tolerance.
        return Math.Abs(Angle(other) - 90) < tolerance;
    }

    public bool IsSamePml(IDirection other)
    {
        // Unlike Angle and Dot, the Pml and IsAlmost comparisons return false for null instead of
        // throwing.
        if (other == null) return false;
        return this.ToPdmsDirection().IsParallel(other.ToPdmsDirection());
    }

    public bool IsOppositePml(IDirection other)
    {
        if (other == null) return false;
        return this.ToPdmsDirection().IsAntiParallel(other.ToPdmsDirection());
    }
    public bool IsSameOrOppositePml(IDirection other)
    {
        if (other == null) return false;
        var pdmsOwn = this.ToPdmsDirection();
        var pdmsOther = other.ToPdmsDirection();
        return pdmsOwn.IsParallel(pdmsOther) || pdmsOwn.IsAntiParallel(pdmsOther);
    }
    
    public bool IsAlmostSame(IDirection other, double tolerance = 0.5)
    {
        if (other == null) return false;
        // Uses the one-digit rounded Angle with an inclusive bound, so 0.54 degrees rounds to 0.5
        // and still counts as the same.
        return Angle(other) <= tolerance;
    }

    public bool IsAlmostOpposite(IDirection other, double tolerance = 0.5)
    {
        if (other == null) return false;
        // Example: an angle of 179.6 gives 0.4, which is within the default 0.5.
        return 180 - Angle(other) <= tolerance;
    }

    public bool IsAlmostSameOrOpposite(IDirection other, double tolerance = 0.5)
    {
        if (other == null) return false;
        var angle = Angle(other);
        return angle <= tolerance || 180 - angle <= tolerance;
    }

    public bool IsSame(IDirection other)
    {
        if (other == null) return false;
        // Exact floating-point equality: (1,0,0) and (0.9999999,0,0) are not the same.
        return X == other.X && Y == other.Y && Z == other.Z;
    }

    public bool IsSameOrOpposite(IDirection other)
    {
        if (other == null) return false;
        var o = other.X;
        var a = other.Y;
        var d = other.Z;
        // True when all components are equal or all are negated; no tolerance is applied.
        return X == o && Y == a && Z == d
               || X == -o && Y == -a && Z == -d;
    }
}
