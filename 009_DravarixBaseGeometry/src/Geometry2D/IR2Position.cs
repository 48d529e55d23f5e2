/*
 * Declares a point in the plane with coordinates, a Vector2 form, distance, an offset along a
 * direction, and the direction to another point.
 */
using System.Numerics;

namespace Dravarix.Base.Geometry.Geometry2D;

/// <summary>
/// A position in the plane.
/// </summary>
public interface IR2Position
{
    double X { get; }
    double Y { get; }

    Vector2 Vector { get; }

    double Distance(IR2Position other);

    IR2Position Offset(IR2Direction direction, double distance);

    IR2Direction AsDirectionTo(IR2Position to);
}
