/*
 * Sheet within a drawing, with size, drawlist, backing sheet, font, title and position format. It
 * also provides factories for notes, overlays, revisions and views. Font can be set, while
 * AcceptedFontType is read-only.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface ISheet : IElement
    {
        IDrawing Owner { get; }
        XYSize Size { get; set; }
        IDrawlist Drawlist { get; set; }
        IBackingSheet BackingSheet { get; set; }

        DraftFont Font { get; set; }
        
        FontType AcceptedFontType { get; }
        string Title { get; set; }

        PositionFormat PositionFormat { get; set; }

        ISheetNote CreateNote();

        IOverlay CreateOverlay();

        IRevision CreateRevision();

        IView CreateView();



    }
}
