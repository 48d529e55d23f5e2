/*
 * Represents a plane that carries a full orientation, so points can be mapped between world
 * positions and 2D offsets measured along its X and Y axes. Its normal is the orientation's Z
 * axis; mapping is delegated to a PDMS D3OrientedPlane rebuilt from anchor, X and Y on every call,
 * while distance and containment are computed locally.
 */
using System;
using Pdms = Aveva.Core.Maths.Geometry;

namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    static class OrientedPlaneExtensions
    {
        public static IOrientedPlane ToIOrientedPlane( this Pdms.D3OrientedPlane plane )
        {
            // The PDMS U and V axes become X and Y; Z comes from OrientationFactory.CreateWithXY.
            return new OrientedPlane( plane.GetOrigin().ToIPosition(), 
                OrientationFactory.CreateWithXY( plane.GetUAxis().ToIDirection(), plane.GetVAxis().ToIDirection() ) );
        }

        public static Pdms.D3OrientedPlane ToD3OrientedPlane( this IOrientedPlane plane )
        {
            return Pdms.D3OrientedPlane.Create( plane.AnchorPosition.ToPdmsPoint(), plane.Orientation.X.ToD3Vector(), plane.Orientation.Y.ToD3Vector() );
        }
    }

    class OrientedPlane : IOrientedPlane, IPlane
    {
        public IPosition AnchorPosition { get; }
        public IOrientation Orientation { get; }

        public IDirection NormalDirection { get { return Orientation.Z; } }

        public OrientedPlane( IPosition anchor, IOrientation orientation )
        {
            if( anchor == null )
                throw new ArgumentNullException( "anchor" );
            if( orientation == null )
                throw new ArgumentNullException( "orientation" );

            AnchorPosition = anchor;
            Orientation = orientation;
        }

        /// <summary>
        /// X is fixedDirection and Y points from the anchor towards endOfOtherDirection, both
        /// handed to CreateWithXY.
        /// </summary>
        public OrientedPlane( IPosition anchor, IDirection fixedDirection, IPosition endOfOtherDirection )
        {
            AnchorPosition = anchor;
            Orientation = OrientationFactory.CreateWithXY( fixedDirection, new Direction( anchor, endOfOtherDirection ) );
        }

        public IPosition GetPosition( IXYPosition xy )
        {
            return this.ToD3OrientedPlane().ToWorld( xy.ToD2Point() ).ToIPosition();
        }

        public IXYPosition NearestOffsetTo( IPosition position )
        {
            return this.ToD3OrientedPlane().ToLocal( position.ToPdmsPoint() ).ToXYPosition();
        }

        public bool Contains( IPosition position )
        {
            // The threshold is on the squared distance, so a point counts as on the plane when it
            // lies within 1e-4 of it.
            return DistanceSquared( position ) < 1e-8;
        }

        public bool Contains( IBoundedLine line )
        {
            return Contains( line.Start ) && Contains( line.End );
        }

        public double Distance( IPosition position )
        {
            return Math.Sqrt( DistanceSquared( position ) );
        }

        public double DistanceSquared( IPosition position )
        {
            var tail = this.AnchorPosition.ToPoint();
            var normal = this.NormalDirection.ToVector();
            var head = position.ToPoint();

            // A non-finite result falls back to the squared distance between the point and the
            // anchor.
            var extendedDist = tail.UnnormalizedDistanceTowardsPoint( normal, head );
            if( extendedDist.IsFinite() )
                return extendedDist * extendedDist * normal.LengthSquared;
            else
                return ( head - tail ).LengthSquared;
        }

        public IPosition NearestPointTo( IPosition position )
        {
            // A line through the point along the normal meets the plane at the foot of the
            // perpendicular.
            return new UnboundedLine( position, NormalDirection ).IntersectionOrNull( this );
        }
    }
}
