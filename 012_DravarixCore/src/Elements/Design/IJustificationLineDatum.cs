using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a justification line datum element.
    /// </summary>
    internal interface IJustificationLineDatum : IElement
    {
        /// <summary>
        ///     Gets owning <see cref="Helper.ISectionLike" />.
        /// </summary>
        Helper.ISectionLike Owner { get; }

        /// <summary>
        ///     Gets or sets inherited justification proportional distance.
        /// </summary>
        double ProportionalDistance { get; set; }

        /// <summary>
        ///     Gets or sets inherited justification distance as a height from the owner <see cref="Helper.ISectionLike" />'s origin.
        /// </summary>
        double ZDistance { get; set; }

        IPositioningLineDatum CreatePositioningLineDatum();
    }
}
