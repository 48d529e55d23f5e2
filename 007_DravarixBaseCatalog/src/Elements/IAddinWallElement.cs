/*
 * Models a wall as oriented faces. Each face offers a plane, a containment test for 2D points on
 * that plane, nearest-point lookup and a smallness test that also returns the face centre. The
 * wall intersects an unbounded line and returns null when no face is hit.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IWallFace
    {
        IAddinElement Element { get; }

        IOrientedPlane Plane { get; }

        bool Contains(IXYPosition pointOnPlane);

        IPosition GetNearestPointTo(IPosition position);

        bool IsSmall(double diameter, out IPosition smallFaceCenter);
    }

    public interface IAddinWallElement : IAddinOrientedElement
    {
        IEnumerable<IWallFace> Faces { get; }

        PickedWallFace IntersectionOrNull(IUnboundedLine line);
    }

}
