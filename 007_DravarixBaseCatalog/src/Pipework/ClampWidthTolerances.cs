/*
 * Stores a lower and an upper clamp width tolerance. The factory picks one tolerance pair for
 * clamps whose catalog min and max widths coincide within precision, and another pair for clamps
 * that have a width range.
 */
using Dravarix.Base.Catalog.Combination;
using System;

namespace Dravarix.Base.Catalog.Pipework
{
    public class ClampWidthTolerances : IClampWidthTolerances
    {
        public static Func<IClampingData, IClampWidthTolerances> CreateDifferentToleranceForFixedAndVariableFunc(double minFixed, double minVariable, double? maxFixed = null, double? maxVariable = null, double precision = ClampingToleranceCalculator.DEFAULT_PRECISION) =>
            d => Math.Abs(d.CatalogMaxClampWidth - d.CatalogMinClampWidth) < precision ?
                    new ClampWidthTolerances(minFixed, maxFixed) :
                    new ClampWidthTolerances(minVariable, maxVariable);

        public ClampWidthTolerances(double minTolerance, double? maxTolerance = null)
        {
            MinClampWidthTolerance = minTolerance;
            // Leaving out the maximum makes the tolerance symmetric, with the minimum used on both
            // sides.
            MaxClampWidthTolerance = maxTolerance ?? minTolerance;
        }

        public double MinClampWidthTolerance { get; }
        public double MaxClampWidthTolerance { get; }
    }
}
