/*
 * Adds signed distance, parallel shifting and PDMS conversion to any IPlane.
 */
using Pdms = Aveva.Core.Geometry;

namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    public static class PlaneExtensions
    {
        public static double DirectedDistance(this IPlane plane, IPosition position)
        {
            // The sign tells on which side of the plane the position lies relative to the normal.
            return plane.AnchorPosition.DirectedDistance( plane.NormalDirection, position );
        }

        public static IPlane Shift( this IPlane plane, double distance )
        {
            // Only the anchor moves, along the normal by distance; the normal stays the same, so
            // the result is parallel to the original.
            return new Plane( plane.AnchorPosition.Offset( plane.NormalDirection, distance ), plane.NormalDirection );
        }

        internal static IPlane ToIPlane( this Pdms.Plane plane )
        {
            return new Plane( plane.Position.ToIPosition(), plane.Normal().ToIDirection() );
        }

        internal static Pdms.Plane ToPdmsPlane( this IPlane plane )
        {
            return Pdms.Plane.Create( plane.NormalDirection.ToPdmsDirection(), plane.AnchorPosition.ToPdmsPosition() );
        }
    }
}
