/*
 * View element that sets what is shown through a drawlist, representation and hatch rulesets, and
 * section planes. It sets how the view looks through direction, through and from positions, scale,
 * camera orientation and camera plane. Center, size, bounds, angle and rotation code set where the
 * view sits. Layers and rules are created from the view.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface IView : IElement
    {
        IDrawing Drawing { get; }
        IDrawlist Drawlist { get; set; }
        IRepresentationRuleset RepresentationRuleset { get; set; }
        IHatchRuleset HatchRuleset { get; set; }
        IDirection Direction { get; set; }
        IPosition ThroughPosition { get; set; }
        IPosition FromPosition { get; set; }
        double Scale { get; set; }
        PositionFormat PositionFormat { get; set; }
        int ArcTolerance { get; set; }
        IXYPosition CameraFocusDisplacement { get; set; }
        double Angle { get; set; }
        IOrientation CameraOrientation { get; set; }
        IOrientedPlane CameraPlane { get; set; }
        IXYPosition Center { get; set; }
        XYSize Size { get; set; }

        Dravarix.Base.Geometry.Rectangle Bounds { get; set; }

        RotationCode RotationCode { get; set; }

        LineStyle NoteLineStyle { get; set; }

        IndexedColor NoteLineColor { get; set; }

        bool ShowFrame { get; set; }

        ViewType ViewType { get; set; }
        AutoGridAnotationMode AutoGridAnotationMode { get; set; }

        string Function { get; set; }

        IViewLayer CreateLayer();

        IRepresentationRule CreateRule();

        /// <summary>
        /// The parameter is named planes but takes a single ISectionPlane, matching
        /// IViewSection.Planes.
        /// </summary>
        IViewSection AddViewSection(ISectionPlane planes);
    }
}
