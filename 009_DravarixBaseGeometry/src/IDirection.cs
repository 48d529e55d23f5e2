/*
 * Declares a 3D direction with its components and the ways to compare it with another direction.
 */
namespace Dravarix.Base.Geometry;

/// <summary>
/// A direction in space; angles are in degrees.
/// </summary>
public interface IDirection
{
    double X { get; }
    double Y { get; }
    double Z { get; }

    /// <summary>
    /// Angle and OrientedAngle round to digitsToRound digits, which defaults to 1.
    /// </summary>
    double Angle(IDirection other, int? digitsToRound = 1);

    double Dot(IDirection other);

    double OrientedAngle(IDirection toDirection, IDirection aboutAxis, int? digitsToRound = 1);

    IDirection Opposite();

    IDirection Orthogonal(IDirection other);

    /// <summary>
    /// The tolerance in these checks defaults to RectilinearDirection.DegreesTolerance, 0.5, which
    /// that constant's comment gives in degrees.
    /// </summary>
    bool IsOrthogonalTo(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance);

    bool IsAlmostSame(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance);

    bool IsAlmostOpposite(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance);

    bool IsAlmostSameOrOpposite(IDirection other, double tolerance = RectilinearDirection.DegreesTolerance);

    /// <summary>
    /// IsSame and IsSameOrOpposite take no tolerance argument, unlike the IsAlmost checks above.
    /// </summary>
    bool IsSame(IDirection other);

    bool IsSameOrOpposite(IDirection other);
}
