/*
 * Holds an immutable east/north/up position. It converts to the host's position type for parsing
 * and text, and to WPF points for distance math. Equality is exact per coordinate, so positions
 * that differ only by rounding are unequal; the extension methods provide a tolerance-based
 * comparison.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media.Media3D;
using Aveva.Core.Geometry;
using Aveva.Core.Maths.Geometry;
using Aveva.Core.Utilities.Messaging;

namespace Dravarix.Core.Geometry
{
    public class Position : IPosition, IEquatable<IPosition>
    {
        /// <summary>
        /// Shared zero position, used as the reference point for origin-relative distances and for
        /// projection axes.
        /// </summary>
        public static IPosition Origin { get; } = new Position(0, 0, 0);

        [DisplayName("East")]
        public double X { get; }

        [DisplayName("North")]
        public double Y { get; }

        [DisplayName("Up")]
        public double Z { get; }

        /// <summary>
        /// Parses through the host's position factory and keeps only the three coordinates of the
        /// result.
        /// </summary>
        public Position(string position)
        {
            Aveva.Core.Geometry.Position pos = Aveva.Core.Geometry.Position.Create(position);

            X = pos.X;
            Y = pos.Y;
            Z = pos.Z;
        }

        public Position(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Reports failure through the return value rather than an exception; the host's parse
        /// message is discarded and position is set to null.
        /// </summary>
        public static bool TryParse(string text, out IPosition position)
        {
            if (Aveva.Core.Geometry.Position.Parse(text, out Aveva.Core.Geometry.Position pos, out PdmsMessage _))
            {
                position = pos.ToIPosition();
                return true;
            }
            
            position = null;
            return false;
        }

        /// <summary>
        /// Three or fewer points always lie in one plane. From four points on, a plane is built
        /// from the first two and the first point off their line, and each later point is tested
        /// against it.
        /// </summary>
        public static bool AllInOnePlane(params IPosition[] positions)
        {
            if (positions.Length <= 3)
                return true;

            // Points on the line through the first two lie in every plane through it, so the first
            // point off that line spans the plane.
            var line = new UnboundedLine(positions[0], positions[1]);
            int third = Array.FindIndex(positions, 2, p => line.Distance(p) >= 0.0001);
            if (third < 0)
                return true;

            IPlane plane = new Plane(positions[0], positions[1], positions[third]);

            for (int i = 3; i < positions.Length; i++)
            {
                if (!plane.Contains(positions[i]))
                    return false;
            }

            return true;
        }

        public override string ToString()
        {
            Aveva.Core.Geometry.Position pdmsPos = this.ToPdmsPosition();

            return pdmsPos.ToString();
        }

        public double Distance(IPosition other)
        {
            Vector3D distanceVec = other.ToPoint() - this.ToPoint();

            return distanceVec.Length;
        }

        public double DistanceSquared(IPosition other)
        {
            Vector3D distanceVec = other.ToPoint() - this.ToPoint();

            return distanceVec.LengthSquared;
        }

        public override bool Equals(object obj)
        {
            if (obj is IPosition pos)
                return Equals(pos);
            return false;
        }

        /// <summary>
        /// double.Equals is used rather than ==, so NaN coordinates compare equal to themselves,
        /// which keeps Equals consistent with GetHashCode.
        /// </summary>
        public bool Equals(IPosition other)
        {
            if (other == null)
                return false;

            if(X.Equals(other.X))
                if (Y.Equals(other.Y))
                    if (Z.Equals(other.Z))
                        return true;

            return false;
        }

        public override int GetHashCode() => this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode();
    }
}
