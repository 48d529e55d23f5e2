/*
 * 2D line segment; SetPositions assigns both ends in one call instead of setting Start and End
 * separately.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    public interface IStraightLine : IElement
    {
        IXYPosition Start { get; set; }
        IXYPosition End { get; set; }

        void SetPositions(IXYPosition start, IXYPosition end);
    }
}
