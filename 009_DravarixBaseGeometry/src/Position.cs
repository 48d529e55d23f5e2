/*
 * Immutable 3D point with exact component-wise equality and a compass-style text form. Equality
 * compares the coordinates with double.Equals, and the hash code combines the same three values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    /// <summary>
    /// x, y, z coordinates, in cm
    ///
    /// In the real world, x is towards east, y towards north
    /// However, it should work in different orientations as well
    /// </summary>
    [DebuggerDisplay("{DebugDisplay}")]
    public class Position : IPosition, IEquatable<IPosition>
    {
        public Position(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        [DisplayName("East")]
        public double X { get; }
        [DisplayName("North")]
        public double Y { get; }
        [DisplayName("Up")]
        public double Z { get; }

        public static IPosition Origin { get; } = new Position(0, 0, 0);

        public double Distance(IPosition other) => (other.ToPoint() - this.ToPoint()).Length;

        public double DistanceSquared(IPosition other) => (other.ToPoint() - this.ToPoint()).LengthSquared;

        public override bool Equals(object obj)
        {
            var other = obj as IPosition;

            return other != null && Equals(other);
        }

        /// <summary>
        /// Equality is exact with no tolerance; use EqualsAlmost when rounding differences must be
        /// ignored.
        /// </summary>
        public bool Equals(IPosition other)
        {
            if (other == null)
            {
                return false;
            }
            else if (X.Equals(other.X)
                && Y.Equals(other.Y)
                && Z.Equals(other.Z))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// XOR of the component hashes keeps the hash consistent with Equals; permuted coordinates
        /// such as (1,2,3) and (3,2,1) collide.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();

        public override string ToString() => DebugDisplay;

        /// <summary>
        /// A sign picks the letter and the magnitude follows it, so (-5, 3, 0) renders as "W 5 N 3
        /// U 0"; zero counts as E, N or U.
        /// </summary>
        private string DebugDisplay => $"{(X < 0 ? "W" : "E")} {Math.Abs(X)} {(Y < 0 ? "S" : "N")} {Math.Abs(Y)} {(Z < 0 ? "D" : "U")} {Math.Abs(Z)}";
    }
}
