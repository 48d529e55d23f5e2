/*
 * Converts directions between the Aveva geometry types and the Dravarix IDirection type, and
 * creates one from PML direction text. East maps to X, North to Y and Up to Z. Each conversion
 * builds a new object from the three components.
 */
using System;
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;
using IDirection = Dravarix.Base.Geometry.IDirection;

namespace Dravarix.Core.Converter;

public static class AvevaDirectionExtensions
{
    public static IDirection Create(string pmlFormat)
    {
        // Both null and empty text throw ArgumentNullException.
        if (string.IsNullOrEmpty(pmlFormat))
            throw new ArgumentNullException(nameof(pmlFormat));

        var avDir = Direction.Create(pmlFormat);
        return new Dravarix.Base.Geometry.Direction(avDir.East, avDir.North, avDir.Up);
    }

    internal static Direction ToAvevaDirection(this IDirection direction)
    {
        // A new Aveva direction is created and then filled component by component.
        var dir = Direction.Create();
        dir.East = direction.X;
        dir.North = direction.Y;
        dir.Up = direction.Z;

        return dir;
    }

    internal static IDirection ToIDirection(this Direction direction)
    {
        return new Dravarix.Base.Geometry.Direction(direction.East, direction.North, direction.Up);
    }

    internal static D3Vector ToAvevaVector(this IDirection direction)
    {
        return D3Vector.Create(direction.X, direction.Y, direction.Z);
    }

    internal static IDirection ToIDirection(this D3Vector original)
    {
        return new Dravarix.Base.Geometry.Direction(original.X, original.Y, original.Z);
    }
}
