/*
 * Formats a size as width×height, with each part formatted as a distance.
 */
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Geometry;

public static class AvevaXYSizeExtensions
{
    public static string ToPmlString(this XYSize xySize)
        => xySize.Width.FormatAsDistance() + "×" + xySize.Height.FormatAsDistance();
}
