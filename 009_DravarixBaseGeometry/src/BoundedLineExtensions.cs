using System;

namespace Dravarix.Base.Geometry;

public static class BoundedLineExtensions
{
    /// <summary>
    /// Calculates the directed distance, that is a positive value in the direction
    /// of the line and a negative value in the opposite direction.
    /// </summary>
    public static double DirectedDistance(this IBoundedLine line, IPosition position)
    {
        return line.ToUnboundedLine().DirectedDistance(position);
    }

    /// <summary>
    /// Calculates the directed distance, that is a positive value in the direction
    /// of the line and a negative value in the opposite direction.
    /// </summary>
    public static double DirectedDistance(this IBoundedLine boundedLine, IUnboundedLine otherLine)
    {
        return boundedLine.ToUnboundedLine().DirectedDistance(otherLine);
    }

    /// <summary>
    /// Calculates the distance of the given position's position to the start of this
    /// line's position, relative to the length of this line. Positions outside of this
    /// line are mapped to its borders, so the result is always in the range [0..1]
    /// inclusive.
    /// </summary>
    public static double GetProportionalDistanceOrBorder(this IBoundedLine line, IPosition position)
    {
        var length = line.Length;

        if (length == 0)
        {
            return 0;
        }
        else
        {
            var distance = line.Start.DirectedDistance(line.Direction, position);

            return Math.Max(0, Math.Min(1, distance / length));
        }
    }

    /// <summary>
    /// Creates a new <see cref="IBoundedLine"/>, where the original <paramref name="line" />
    /// is "projected" onto the target plane. For this purpose the points of the line
    /// are projected via <see cref="IPlane.NearestPointTo(IPosition)"/>.
    /// </summary>
    /// <param name="line">The original line that is going to be projected.</param>
    /// <param name="plane">The target plane onto which the line is going to be projected.</param>
    public static IBoundedLine ProjectedOn(this IBoundedLine line, IPlane plane)
    {
        if (line == null)
        {
            throw new ArgumentNullException(nameof(line));
        }
        else if (plane == null)
        {
            throw new ArgumentNullException(nameof(plane));
        }
        else if (line.Direction.IsSameOrOpposite(plane.NormalDirection))
        {
            throw new ArgumentException(
                "The plane's normal direction is parallel to the line direction."
                , nameof(plane));
        }

        return new BoundedLine(
            plane.NearestPointTo(line.Start),
            plane.NearestPointTo(line.End));
    }
}
