/*
 * Stores three axis directions after rejecting null and any pair that is not orthogonal within the
 * default tolerance of IsOrthogonalTo; lengths and handedness are not checked.
 */
using System;

namespace Dravarix.Base.Geometry;

internal class Orientation : IOrientation
{
    public Orientation(IDirection x, IDirection y, IDirection z)
    {
        if (x == null)
        {
            throw new ArgumentNullException(nameof(x));
        }
        if (y == null)
        {
            throw new ArgumentNullException(nameof(y));
        }
        if (z == null)
        {
            throw new ArgumentNullException(nameof(z));
        }

        // Each pair is checked separately, so the message names the first failing pair in x-y,
        // x-z, y-z order.
        if (!x.IsOrthogonalTo(y))
        {
            throw new ArgumentException($"Direction {nameof(x)} is not orthogonal to {nameof(y)}");
        }
        if (!x.IsOrthogonalTo(z))
        {
            throw new ArgumentException($"Direction {nameof(x)} is not orthogonal to {nameof(z)}");
        }
        if (!y.IsOrthogonalTo(z))
        {
            throw new ArgumentException($"Direction {nameof(y)} is not orthogonal to {nameof(z)}");
        }

        X = x;
        Y = y;
        Z = z;
    }

    public IDirection X { get; }

    public IDirection Y { get; }

    public IDirection Z { get; }

    public override string ToString()
        => $"X: {X} Y: {Y} Z: {Z}";
}
