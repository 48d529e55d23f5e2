/*
 * Converts positions between the Aveva Position and D3Point types and the Dravarix IPosition type,
 * copying X, Y and Z directly. It can also create one from Aveva position text. Each conversion
 * builds a new object.
 */
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;
using IPosition = Dravarix.Base.Geometry.IPosition;

namespace Dravarix.Core.Converter;

public static class AvevaPositionExtensions
{
    public static IPosition Create(string position)
    {
        return Position.Create(position).ToIPosition();
    }

    internal static Position ToAvevaPosition(this IPosition position)
    {
        return Position.Create(position.X, position.Y, position.Z);
    }

    internal static IPosition ToIPosition(this Position position)
    {
        return new Dravarix.Base.Geometry.Position(position.X, position.Y, position.Z);
    }

    internal static IPosition ToIPositionOrNull(this Position position)
    {
        // A null position gives null instead of throwing.
        return position?.ToIPosition();
    }

    internal static D3Point ToAvevaPoint(this IPosition position)
    {
        return D3Point.Create(position.X, position.Y, position.Z);
    }

    internal static IPosition ToIPosition(this D3Point original)
    {
        return new Dravarix.Base.Geometry.Position(original.X, original.Y, original.Z);
    }
}
