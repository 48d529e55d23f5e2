/*
 * Converts orientations to and from the PDMS type and to a WPF Matrix3D, compares them axis by
 * axis within a tolerance, and derives a camera view direction with roll. The PDMS conversion goes
 * through the Orientation text form, and the comparison methods require all three axes to pass.
 */
using System;
using Pdms = Aveva.Core.Geometry;
using System.Windows.Media.Media3D;

namespace Dravarix.Core.Geometry
{
    using Dravarix.Base.Geometry;

    public static class OrientationExtensions
    {
        internal static IOrientation ToIOrientation( this Pdms.Orientation orientation )
        {
            return new Orientation( orientation.XDir().ToIDirection(), orientation.YDir().ToIDirection(), orientation.ZDir().ToIDirection() );
        }

        internal static Pdms.Orientation ToPdmsOrientation( this IOrientation orientation )
        {
            // Relies on the Y/Z text produced by Orientation.ToString, which
            // Pdms.Orientation.Create parses; any other IOrientation passed here must produce the
            // same text.
            return Pdms.Orientation.Create( orientation.ToString() );
        }

        public static bool IsAlmostSame( this IOrientation orientation, IOrientation other, double tolerance = 0.5 )
        {
            return
                orientation.X.IsAlmostSame( other.X, tolerance ) &&
                orientation.Y.IsAlmostSame( other.Y, tolerance ) &&
                orientation.Z.IsAlmostSame( other.Z, tolerance );
        }

        public static bool IsAlmostOpposite( this IOrientation orientation, IOrientation other, double tolerance = 0.5 )
        {
            return
                orientation.X.IsAlmostOpposite( other.X, tolerance ) &&
                orientation.Y.IsAlmostOpposite( other.Y, tolerance ) &&
                orientation.Z.IsAlmostOpposite( other.Z, tolerance );
        }

        /// <summary>
        /// Each axis may independently match or be reversed, so an orientation with X and Z flipped
        /// and Y unchanged still counts as similar.
        /// </summary>
        public static bool IsSimilar( this IOrientation orientation, IOrientation other, double tolerance = 0.5 )
        {
            return orientation.X.IsAlmostSameOrOpposite( other.X, tolerance ) &&
                orientation.Y.IsAlmostSameOrOpposite( other.Y, tolerance ) &&
                orientation.Z.IsAlmostSameOrOpposite( other.Z, tolerance );
        }

        public static IOrientedPlane AsPlaneAt( this IOrientation orientation, IPosition anchor )
        {
            return new OrientedPlane( anchor, orientation );
        }

        public static IDirection ToCameraDirectionAndAngle( this IOrientation orientation, out double rollAngle )
        {
            var lookDirection = orientation.Z.Opposite();
            // When looking almost straight up or down, Up is parallel to the view and gives no
            // roll reference, so North is used instead.
            var up = lookDirection.IsAlmostSameOrOpposite(Direction.Up, 1e-06)
                ? Direction.North
                : Direction.Up;

            // Roll is the angle from the chosen up reference to the orientation's Y axis, measured
            // about the look direction.
            rollAngle = up.OrientedAngle(orientation.Y, lookDirection, 1 );

            return lookDirection;
        }

        internal static Matrix3D ToMatrix3D( this IOrientation orientation )
        {
            var x = orientation.X.ToVector();
            var y = orientation.Y.ToVector();
            var z = orientation.Z.ToVector();

            // Normalizing keeps every column unit length so the matrix rotates without scaling.
            x.Normalize();
            y.Normalize();
            z.Normalize();

            // Each axis fills a column, so the matrix maps a world point (a row vector, as
            // Matrix3D.Transform takes it) onto its local X, Y and Z and carries no translation.
            return new Matrix3D(
                                x.X, y.X, z.X, 0,
                                x.Y, y.Y, z.Y, 0,
                                x.Z, y.Z, z.Z, 0,
                                0, 0, 0, 1 );
        }
    }
}
