/*
 * Base for draft elements that are placed at a 2D position with a rotation angle.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    public interface IPositionedDraftElement : IElement
    {
        double Angle { get; set; }

        IXYPosition Position { get; set; }
    }
}
