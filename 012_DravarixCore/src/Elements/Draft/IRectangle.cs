/*
 * Rectangle shape with width, height and radius. Its OriginCode hides the inherited ShapeAnchor
 * property with a RectangleShapeAnchor one.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface IRectangle : ISimpleShapeElement
    {
        RectangleShapeAnchor OriginCode { get; set; }
        double Width { get; set; }
        double Height { get; set; }

        double Radius { get; set; }

    }
}
