/*
 * Shared contract for note elements that hold a 2D position, a function code, a blanking flag and
 * a set of Default styling values for lines, fills and text. The Create methods build the
 * primitives placed inside a note: text, rectangles, straight lines, symbols and tables. Each
 * returns its primitive through that primitive's own interface.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface INoteLike : IElement
    {
        IXYPosition Position { get; set; }
        LineStyle DefaultNoteLineStyle { get; set; }
        FillStyle DefaultFillStyle { get; set; }
        IndexedColor DefaultNoteLineColor { get; set; }
        IndexedColor DefaultFillColor { get; set; }
        IndexedColor DefaultTextColor { get; set; }
        double DefaultCharacterHeight { get; set; }
        double DefaultLineSpacingFactor { get; set; }
        double DefaultCharacterSpacingFactor { get; set; }
        TextJustification DefaultTextJustification { get; set; }
        MultilineVerticalAlignment DefaultTextAlignment { get; set; }
        string Function { get; set; }
        bool Blanking { get; set; }

        IMultilineText CreateTextPrimitive();

        IRectangle CreateRectangle();

        IStraightLine CreateStraightLine();

        ISymbol CreateSymbol();

        ITableElement CreateTable();
    }
}
