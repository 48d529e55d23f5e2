/*
 * Declares a linear dimension that belongs to a view layer. It holds styling for the dimension
 * line, the dimension text and the projection lines, plus a direction, a clearance, an offset and
 * an overshoot. The measured points are not set as a collection. Callers add them one at a time
 * through the three Add methods, and each method returns a typed point that can be adjusted
 * further.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Draft
{
    public interface ILinearDimension : IElement
    {
        IViewLayer Owner { get; }
        IndexedColor DimensionLineColor { get; set; }
        LineStyle DimensionLineStyle { get; set; }
        DimensionTerminatorCode DimensionLineTerminators { get; set; }
        DimensionType DimensionType { get; set; }
        AvevaFormatString DimensionText { get; set; }
        IndexedColor DimensionTextColor { get; set; }
        double DimensionTextCharacterHeight { get; set; }
        IDirection Direction { get; set; }
        double ProjectionLineClearance { get; set; }
        IndexedColor ProjectionLineColor { get; set; }
        LineStyle ProjectionLineStyle { get; set; }
        AvevaFormatString ProjectionLineText { get; set; }
        IndexedColor ProjectionLineTextColor { get; set; }
        double ProjectionLineTextCharacterHeight { get; set; }
        double OffsetToLeft { get; set; }
        /// <summary>
        /// Through is write-only, so callers can place the dimension line through a 2D position but
        /// cannot read that position back from this interface.
        /// </summary>
        IXYPosition Through { set; }
        double Overshoot { get; set; }

        IPPointDimensionPoint AddDimensionPoint(IElement element);

        IPositionDimensionPoint AddFixedDimensionPoint(IPosition position);

        IBeforeAfterDimensionPoint AddOutsideDimensionPoint(IElement element, DirectedOrdering beforeAfter);
    }
}
