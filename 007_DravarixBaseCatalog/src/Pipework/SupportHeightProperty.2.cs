using Dravarix.Base.Catalog.Configuration;
using System.Linq;

namespace Dravarix.Base.Catalog.Pipework
{
    /// <summary>
    /// Specifies a 'RangeProperty' with a <see cref="SupportHeight"/>.
    /// </summary>
    public interface ISupportHeightProperty : IRangeValueProperty
    {
        /// <summary>
        /// Gets a concrete requirement for a special support height (<see cref="SupportHeight"/>) within a specific value range.
        /// </summary>
        /// <param name="from">Define the beginning range. If no value is defined, every value without limits is valid.</param>
        /// <param name="toGeneral">defines the end range. If no value is defined, every value without limits is valid..</param>
        /// <param name="toHanging">defines the end range if the support height is hanging. If no value is defined, toStanding will be used instead.</param>
        /// <param name="toStanding">defines the end range range if the support height is standing. If no value is defined, toHanging will be used instead.</param>
        /// <param name="tolerance">if the support height is not in the intervall, the tolerance will be used to ensure, that the height fits anyway.</param>
        /// <param name="includeFrom">true, if the beginning range should be included in the range.</param>
        /// <param name="includeTo">true, if the ending range should be included in the range.</param>
        /// <returns>Returns a concrete requirement for a special support height (<see cref="SupportHeight"/>) within a specific value range.</returns>
        /// <example>
        /// var property = new RangeProperty("SupportHeight");
        /// property.Add(new Item("100"), value: 100);
        /// property.Add(new Item("120"), value: 120);
        /// property.Add(new Item("150"), value: 150);
        ///
        /// \\This requires supportheight has a value between 100..150
        /// var requirement = property.Require(from: 100, to: 150);
        ///
        /// \\This requires supportheight has a value > 100
        /// var requirement2 = property.Require(from: 100);
        ///
        /// \\This requires supportheight has a value where >= 120 <= 150
        /// var requirement3 = property.Require(from: 120, to: 150, includeFrom: false);
        ///
        /// \\This requires supportheight has a value of 100 or with a tolerance of +5 and -5, or a value of 120, or 150
        /// var requirement4 = properry.Require(from: 100, tolerance: 5);
        ///
        /// \\This requires supportheight has a value between 100..150, with a tolerance of +50 if the support is hanging only
        /// var tolerance = new HeightTolerance(defaultTolerance: 0, overrideValue: 50);
        ///
        /// var requirement5 = properry.Require(from: 100, toGeneral: 150, tolerance: tolerance);
        /// </example>
        ISupportHeightRequirement Require(
            double? from,
            double? toGeneral,
            double? toHanging = default,
            double? toStanding = default,
            double tolerance = 0,
            bool includeFrom = true,
            bool includeTo = true);
    }

    public interface ISupportHeightRequirement : IPropertyRequirement
    {
        IRangeRequirement GetRequirementFor(bool isHanging, bool isStanding);

        IRangeRequirement GetRangeOrNullFor(StateSet states);

        double GetDiffFor(StateSet states);
    }
}
