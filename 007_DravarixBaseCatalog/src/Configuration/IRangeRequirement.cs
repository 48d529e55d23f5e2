/*
 * A requirement over a numeric range with a tolerance. It tests single values, checks near-fixed
 * ranges (tolerance defaults to 0.25) and measures the difference against states.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRangeRequirement : IPropertyRequirement
    {
        IRangeValueProperty Property { get; }

        double[] Range { get; }

        double Tolerance { get; }

        bool IsFulfilledBy(double value);

        bool IsAlmostFixed(double tolerance = 0.25);

        double GetDifference(StateSet states);
    }
}
