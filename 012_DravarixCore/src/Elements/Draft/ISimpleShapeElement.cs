/*
 * Base for outlined, fillable shapes, with an origin anchor, outline style and color, and fill
 * color and style. Rectangle, triangle and table redeclare OriginCode with their own anchor types.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface ISimpleShapeElement : IPositionedDraftElement
    {
        ShapeAnchor OriginCode { get; set; }
        LineStyle NoteLineStyle { get; set; }
        IndexedColor NoteLineColor { get; set; }
        IndexedColor FillColor { get; set; }
        FillStyle FillStyle { get; set; }
    }
}
