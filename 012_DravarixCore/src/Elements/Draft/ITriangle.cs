/*
 * Triangle shape sized by a single side length, with its own TriangleShapeAnchor origin code.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface ITriangle : ISimpleShapeElement
    {

        TriangleShapeAnchor OriginCode { get; set; }

        double SideLength { get; set; }
    }
}
