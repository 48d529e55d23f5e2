/*
 * Extension helpers for IPosition: conversion to and from WPF Point3D, translation, rotation about
 * an axis, projections and signed distances along a direction. Most methods build new Position
 * values from coordinates. The geometric queries route through Plane, UnboundedLine and the
 * VectorMath helpers.
 */
using System;
using System.Windows.Media.Media3D;

namespace Dravarix.Base.Geometry
{
    public static class PositionExtensions
    {
        internal static IPosition ToIPosition(this in Point3D point) => new Position(point.X, point.Y, point.Z);

        internal static Point3D ToPoint(this IPosition position) => new Point3D(position.X, position.Y, position.Z);

        /// <summary>
        /// Returns true when all points lie in one plane; three or fewer points always qualify.
        /// </summary>
        public static bool AllInOnePlane(params IPosition[] positions)
        {
            if (positions.Length <= 3)
            {
                return true;
            }

            // Points on the line through the first two lie in every plane through it, so the first
            // point off that line spans the plane.
            var line = new UnboundedLine(positions[0], positions[1]);
            // The search starts at index 2 because the first two points define the line.
            int third = Array.FindIndex(positions, 2, p => !line.Contains(p));
            // Every point lies on the line through the first two, so all are collinear and
            // trivially coplanar.
            if (third < 0)
            {
                return true;
            }

            IPlane plane = new Plane(positions[0], positions[1], positions[third]);

            // Points between index 2 and third already lie on the line, so rechecking them is
            // harmless. For example, with (0,0,0), (1,0,0), (2,0,0), (0,1,0), (0,0,1), third is 3,
            // and index 4 falls off the z = 0 plane, giving false.
            for (int i = 3; i < positions.Length; ++i)
            {
                if (!plane.Contains(positions[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static IPosition Offset(this IPosition position, IDirection direction, double distance)
        {
            Vector3D direction3D = direction.ToVector();
            // Normalizing makes distance an actual length. A zero direction stays zero, so the
            // position is returned unmoved. For example, direction (0,3,4) with distance 10
            // becomes (0,0.6,0.8), which shifts the point by (0,6,8).
            if (direction3D.LengthSquared > 0)
            {
                direction3D.Normalize();
            }
            return new Position(position.X + direction3D.X * distance,
                                position.Y + direction3D.Y * distance,
                                position.Z + direction3D.Z * distance);
        }

        /// <summary>
        /// Translates position by the vector from source to destination.
        /// </summary>
        public static IPosition Offset(this IPosition position, IPosition source, IPosition destination) => new Position(position.X + destination.X - source.X,
                                              position.Y + destination.Y - source.Y,
                                              position.Z + destination.Z - source.Z);

        /// <summary>
        /// Gives the child's coordinates relative to the parent as origin.
        /// </summary>
        public static IPosition WithRespectTo(this IPosition childPosition, IPosition parentPosition) => new Position(childPosition.X - parentPosition.X,
                                                    childPosition.Y - parentPosition.Y,
                                                    childPosition.Z - parentPosition.Z);

        /// <summary>
        /// Moves position along direction until it reaches the plane through aimPosition whose
        /// normal is that direction.
        /// </summary>
        public static IPosition OffsetUntil(this IPosition position, IDirection direction, IPosition aimPosition) => new Plane(aimPosition, direction).NearestPointTo(position);

        public static IPosition Rotate(this IPosition position, IDirection axis, IPosition throughPosition, double degrees)
        {
            // In C#, % keeps the sign, so ±360 and 720 all yield about 0 and are skipped.
            if (Math.Abs(degrees % 360) < 0.01)
            {
                // Nothing to rotate: don't waste time
                return position;
            }
            IDirection originalDirectionOfPosition = throughPosition.AsDirectionTo(position);
            IDirection rotatedDirectionOfPosition = originalDirectionOfPosition.RotateAbout(axis, degrees);
            // Offset normalizes the rotated direction, so reusing the original pivot distance
            // preserves the radius.
            return throughPosition.Offset(rotatedDirectionOfPosition, throughPosition.Distance(position));
        }

        /// <summary>
        /// Comparing squared distance with squared tolerance avoids a square root; the default of
        /// 0.1 accepts points up to 0.1 apart.
        /// </summary>
        public static bool EqualsAlmost(this IPosition position, IPosition otherPosition, double tolerance = 0.1) => position.DistanceSquared(otherPosition) <= tolerance * tolerance;

        public static double Distance(this IPosition position, IPlane plane) => plane.Distance(position);

        /// <summary>
        /// The distance of position to destination, going in the direction until position aligns with the plane-wave
        /// </summary>
        public static double DirectedDistance(this IPosition position, IDirection direction, IPosition destination)
        {
            Point3D start = position.ToPoint();
            Vector3D dir = direction.ToVector();
            Point3D other = destination.ToPoint();
            // This is dot(destination - position, dir) / |dir|².
            double lengthUnnormalized = start.UnnormalizedDistanceTowardsPoint(dir, other);
            double distance;
            if (lengthUnnormalized.IsFinite())
            {
                // check if my direction is around 0 => distance is 0
                distance = lengthUnnormalized * dir.Length;
            }
            else
            {
                // expect IPosition == other => distance 0
                // expect to go in a different way => distance needs to be euclidian dinstance.
                distance = (other - start).Length;
            }
            return distance;
        }

        public static double GetOriginDistance(this IPosition position, IDirection direction)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            if (direction == null)
            {
                throw new ArgumentNullException(nameof(direction));
            }

            // Signed coordinate of position along direction, measured from the origin.
            return Position.Origin.DirectedDistance(direction, position);
        }

        public static IBoundedLine AsBoundedLineTo(this IPosition start, IPosition end) => new BoundedLine(start, end);

        public static IUnboundedLine AsUnboundedLine(this IPosition position, IDirection direction) => new UnboundedLine(position, direction);

        public static IUnboundedLine AsUnboundedLine(this IPosition position, IPosition positionToGoThrough) => new UnboundedLine(position, positionToGoThrough);

        public static IDirection AsDirectionTo(this IPosition from, IPosition to) => new Direction(from, to);

        public static IOrientedPlane AsOrientedPlane(this IPosition anchor, IOrientation orientation) => new OrientedPlane(anchor, orientation);

        /// <summary>
        /// The Z coordinate is dropped.
        /// </summary>
        public static IXYPosition ReduceToXY(this IPosition position) => XYPositionExtensions.Create(position.X, position.Y);
    }
}
