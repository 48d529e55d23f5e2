namespace Dravarix.Base.Geometry;

public static class OrientationFactory
{
    /// <remarks>
    /// Result vector X will have the same direction as given vector X, thus is not necessarily
    /// orthogonal to the given vector Y.
    /// </remarks>
    public static IOrientation CreateWithXY(IDirection x, IDirection y)
    {
        var z = x.Orthogonal(y);
        var zy = z.Orthogonal(x);
        return new Orientation(x, zy, z);
    }

    /// <remarks>
    /// Result vector Y will have the same direction as given vector Y, thus is not necessarily
    /// orthogonal to the given vector Z.
    /// </remarks>
    public static IOrientation CreateWithYZ(IDirection y, IDirection z)
    {
        var x = y.Orthogonal(z);
        var xz = x.Orthogonal(y);
        return new Orientation(x, y, xz);
    }

    /// <remarks>
    /// Result vector Z will have the same direction as given vector Z, thus is not necessarily
    /// orthogonal to the given vector X.
    /// </remarks>
    public static IOrientation CreateWithZX(IDirection z, IDirection x)
    {
        var y = z.Orthogonal(x);
        var yx = y.Orthogonal(z);
        return new Orientation(yx, y, z);
    }

    /// <remarks>
    /// Result vector X will have the same direction as given vector X, thus is not necessarily
    /// orthogonal to the given vector Z.
    /// </remarks>
    public static IOrientation CreateWithXZ(IDirection x, IDirection z)
    {
        var y = z.Orthogonal(x);
        var zy = x.Orthogonal(y);
        return new Orientation(x, y, zy);
    }

    /// <remarks>
    /// Result vector Z will have the same direction as given vector Z, thus is not necessarily
    /// orthogonal to the given vector Y.
    /// </remarks>
    public static IOrientation CreateWithZY(IDirection z, IDirection y)
    {
        var x = y.Orthogonal(z);
        var zy = z.Orthogonal(x);
        return new Orientation(x, zy, z);
    }

    /// <remarks>
    /// Result vector Y will have the same direction as given vector Y, thus is not necessarily
    /// orthogonal to the given vector X.
    /// </remarks>
    public static IOrientation CreateWithYX(IDirection y, IDirection x)
    {
        var z = x.Orthogonal(y);
        var yx = y.Orthogonal(z);
        return new Orientation(yx, y, z);
    }

    /// <summary>
    /// Returns Z orientation with X East, unless Z is also East,
    /// then returns Z orientation with X North.
    /// </summary>
    public static IOrientation CreateWithZ(IDirection z)
    {
        return CreateWithZX(z, z.IsAlmostSameOrOpposite(Direction.East) ? Direction.North : Direction.East);
    }

    /// <summary>
    /// Does not normalize, use at your own risk.
    /// </summary>
    public static IOrientation CreateExplicitly(IDirection x, IDirection y, IDirection z)
    {
        return new Orientation(x, y, z);
    }

    public static IOrientation DefaultOrientation { get; } = OrientationFactory
        .CreateWithXY(Direction.East, Direction.North);
}
