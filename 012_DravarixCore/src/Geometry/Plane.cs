/*
 * Describes an unoriented plane by an anchor point and a normal, with a shared horizontal plane
 * through the origin; distance and containment work the same way as on OrientedPlane.
 */
using System;

namespace Dravarix.Core.Geometry
{
    public class Plane : IPlane
    {
        public IPosition AnchorPosition { get; }

        public IDirection NormalDirection { get; }

        public Plane( IPosition anchor, IDirection normalDirection )
        {
            AnchorPosition = anchor;
            NormalDirection = normalDirection;
        }

        public Plane( IPosition anchor, IDirection firstDir, IDirection secondDir )
        {
            AnchorPosition = anchor;
            // The normal is whatever Orthogonal returns for the two in-plane directions.
            NormalDirection = firstDir.Orthogonal( secondDir );
        }

        /// <summary>
        /// Both directions start at the anchor, so the three points span the plane through them.
        /// </summary>
        public Plane( IPosition anchor, IPosition endOfFirstDirection, IPosition endOfSecondDirection )
            : this( anchor, new Direction( anchor, endOfFirstDirection ), new Direction( anchor, endOfSecondDirection ) )
        { }

        public static IPlane Horizontal { get; } = new Plane( Position.Origin, Direction.Up );

        public bool Contains( IPosition position )
        {
            // 0.00000001 bounds the squared distance, so the tolerance on the distance itself is
            // 1e-4.
            return DistanceSquared( position ) < 0.00000001;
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

            // When this value is not finite, the squared distance to the anchor is returned
            // instead.
            var extendedDist = tail.UnnormalizedDistanceTowardsPoint( normal, head );
            if( extendedDist.IsFinite() )
                return extendedDist * extendedDist * normal.LengthSquared;
            else
                return ( head - tail ).LengthSquared;
        }

        public IPosition NearestPointTo( IPosition position )
        {
            return new UnboundedLine( position, NormalDirection ).IntersectionOrNull( this );
        }
    }
}
