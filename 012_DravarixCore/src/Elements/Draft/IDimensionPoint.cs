using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a dimension point element.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         A dimensioning point is an attribute that relates two elements together to define a dimension.
    ///     </para>
    /// </remarks>
    public interface IDimensionPoint :
        IElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets dimension line color (default value is <see cref="IndexedColor.White" />).
        /// </summary>
        IndexedColor DimensionLineColor { get; set; }

        /// <summary>
        ///     Gets or sets dimension line style (default value is <see cref="LineStyle.HalfDash" />).
        /// </summary>
        LineStyle DimensionLineStyle { get; set; }

        /// <summary>
        ///     Gets or sets dimension text (default value is <see cref="DimensioningDefaults.DefaultText" />).
        /// </summary>
        AvevaFormatString DimensionText { get; set; }

        /// <summary>
        ///     Gets or sets dimension text color (default value is <see cref="IndexedColor.White" />).
        /// </summary>
        IndexedColor DimensionTextColor { get; set; }

        /// <summary>
        ///     Gets or sets overshoot (default value is <see cref="DimensioningDefaults.Overshoot" />).
        /// </summary>
        double Overshoot { get; set; }

        /// <summary>
        ///     Gets or sets projection line clearance (default value is <see cref="DimensioningDefaults.ProjectionLineClearance" />).
        /// </summary>
        double ProjectionLineClearance { get; set; }

        /// <summary>
        ///     Gets or sets projection line color (default value is <see cref="IndexedColor.White" />).
        /// </summary>
        IndexedColor ProjectionLineColor { get; set; }

        /// <summary>
        ///     Gets or sets projection line style (default value is <see cref="LineStyle.HalfDash" />).
        /// </summary>
        LineStyle ProjectionLineStyle { get; set; }

        /// <summary>
        ///     Gets or sets projection line text
        ///     (default value is <see cref="DimensioningDefaults.DefaultText" />).
        /// </summary>
        AvevaFormatString ProjectionLineText { get; set; }

        /// <summary>
        ///     Gets or sets projection line text color (default value is <see cref="IndexedColor.White" />).
        /// </summary>
        IndexedColor ProjectionLineTextColor { get; set; }

        #endregion
    }
}
