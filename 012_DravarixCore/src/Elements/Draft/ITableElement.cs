/*
 * Table shape with width, height, column and row counts, and separate style and color settings for
 * column lines and row lines. Like IRectangle, it redeclares OriginCode as RectangleShapeAnchor,
 * which hides the inherited ShapeAnchor property.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface ITableElement : ISimpleShapeElement
    {
        RectangleShapeAnchor OriginCode { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        int ColumnCount { get; set; }

        LineStyle ColumnLineStyle { get; set; }

        IndexedColor ColumnLineColor { get; set; }
        int RowCount { get; set; }

        LineStyle RowLineStyle { get; set; }

        IndexedColor RowLineColor { get; set; }

    }

}
