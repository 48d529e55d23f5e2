/*
 * A range value property that builds requirements for a minimum, a maximum, a range or an exact
 * value. Tolerance defaults to 0.0, and both range bounds are inclusive unless the flags are set
 * to false.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public interface IRangeProperty : IRangeValueProperty
    {
        IRangeRequirement RequireMin(double from, double tolerance = 0.0);

        IRangeRequirement RequireMax(double to, double tolerance = 0.0);

        IRangeRequirement RequireRange(double from, double to, double tolerance = 0.0, bool includeFrom = true, bool includeTo = true);

        IRangeRequirement RequireValue(double value, double tolerance = 0.0);
    }
}
