/*
 * Dimension point placed at a position instead of on an element;
 * ILinearDimension.AddFixedDimensionPoint returns this type.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    public interface IPositionDimensionPoint : IDimensionPoint
    {
        IPosition Position { get; set; }

    }
}
