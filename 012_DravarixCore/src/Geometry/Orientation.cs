/*
 * Holds three mutually orthogonal axis directions as an immutable orientation and rotates it by a
 * round trip through the PDMS orientation type. The constructor rejects null or non-orthogonal
 * axes, so every instance has passed those checks; Rotate returns a new instance and leaves this
 * one unchanged.
 */
using System;
using Pdms = Aveva.Core.Geometry;

namespace Dravarix.Core.Geometry
{
    class Orientation : IOrientation
    {
        public IDirection X { get; }
        public IDirection Y { get; }
        public IDirection Z { get; }

        internal Orientation(IDirection x, IDirection y, IDirection z)
        {
            if( x == null )
                throw new ArgumentNullException( "x" );
            if( y == null )
                throw new ArgumentNullException( "y" );
            if( z == null )
                throw new ArgumentNullException( "z" );

            // Each pair is checked with the tolerance 0.5 passed to IsOrthogonalTo; the check is
            // pairwise only and does not test handedness.
            if( !x.IsOrthogonalTo( y, 0.5 ) )
                throw new ArgumentException( "Direction x is not orthogonal to y" );
            if( !x.IsOrthogonalTo( z, 0.5 ) )
                throw new ArgumentException( "Direction x is not orthogonal to z" );
            if( !y.IsOrthogonalTo( z, 0.5 ) )
                throw new ArgumentException( "Direction y is not orthogonal to z" );

            X = x;
            Y = y;
            Z = z;
        }

        public IOrientation Rotate( IDirection axis, double degrees )
        {
            if( axis == null )
                throw new ArgumentNullException( "axis" );

            var o = this.ToPdmsOrientation();
            o.Rotate( axis.ToPdmsDirection(), degrees );
            return o.ToIOrientation();
        }

        public override string ToString()
        {
            // ToPdmsOrientation parses this text with Pdms.Orientation.Create, so changing the
            // format breaks Rotate; X is not written, so the round trip rebuilds X from Y and Z.
            return string.Format( "Y is {0} and Z is {1}", Y, Z );
        }
    }
}
