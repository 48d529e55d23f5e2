/*
 * Converts between the add-in's IOrientation and Aveva's Orientation. The Aveva direction goes
 * through PML text that Orientation.Create parses. The reverse direction builds an IOrientation
 * explicitly from the three axis directions.
 */
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;

namespace Dravarix.Core.Geometry;

public static class AvevaOrientationExtensions
{
    internal static Orientation ToAvevaOrientation(this IOrientation orientation)
        => Orientation.Create(orientation.ToPmlFormat());

    internal static IOrientation ToIOrientation(this Orientation orientation)
        => OrientationFactory.CreateExplicitly(orientation.XDir().ToIDirection(),
                                               orientation.YDir().ToIDirection(),
                                               orientation.ZDir().ToIDirection());

    /// <summary>
    /// Only the Y and Z axes are written, because the text form fixes the orientation from these
    /// two.
    /// </summary>
    public static string ToPmlFormat(this IOrientation ori)
        => $"Y is {ori.Y.FormatAsAddinDirection()} and Z is {ori.Z.FormatAsAddinDirection()}";
}
