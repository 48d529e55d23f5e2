using Dravarix.Core.Elements;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Shared default values for dimensioning (for point and variable type elements).
    /// </summary>
    public static class DimensioningDefaults
    {
        /// <summary>
        ///     Gets the default overshoot (default value is -1).
        /// </summary>
        public const double Overshoot = -1.0;

        /// <summary>
        ///     Gets the default projection line clearance (default value is 1.0e+6).
        /// </summary>
        public const double ProjectionLineClearance = 1.0e+6;

        /// <summary>
        ///     Gets the default text (<c>"#DEF"</c>).
        /// </summary>
        public const string DefaultText = "#DEF";
    }
}
