using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///    Interface for a "Before" or "After" dimension point element.
    /// </summary>
    public interface IBeforeAfterDimensionPoint :
        IDimensionPoint
    {
        #region Properties

        /// <summary>
        ///     Gets or sets element.
        /// </summary>
        IElement Element { get; set; }

        /// <summary>
        ///     Gets or sets point number (default value is 0).
        /// </summary>
        int PPointNumber { get; set; }

        /// <summary>
        ///     Gets or sets relative position (default value is <see cref="DirectedOrdering.OriginPoint" />).
        /// </summary>
        DirectedOrdering RelativePosition { get; set; }

        #endregion
    }
}
