/*
 * Internal section plane made from an extrusion direction and an ordered run of positions, which
 * are appended one at a time at the end.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Draft
{
    internal interface ISteppedPlane : ISectionPlane
    {
        IDirection ExtrusionDirection { get; set; }

        IPositionElement AddPositionAtEnd(Dravarix.Base.Geometry.IPosition position);

    }
}
