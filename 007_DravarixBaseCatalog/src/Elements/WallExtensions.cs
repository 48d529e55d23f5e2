/*
 * Helpers for finding or choosing a face of a wall element from a pick line or a position.
 */
using System;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Elements
{
	public static class WallExtensions
	{
		public static IAddinWallElement AsWall(this IAddinElement element)
		{
			return element as IAddinWallElement;
		}

		public static IWallFace FindProbablyPickedWallFace(
			this IAddinWallElement wall,
			Geometry.IUnboundedLine pickLine)
		{
			// Falls back in order: first the face hit by the pick line, then a face whose normal
			// roughly opposes the line's direction, then the face whose normal is closest in angle
			// to that opposite direction. The last step throws if the wall has no faces.
			return wall.IntersectionOrNull(pickLine)?.Face ?? wall.FindFaceWithNormalDirectionOrNull(pickLine.Direction.Opposite()) ?? wall.FindFaceWithSmallestAngleOfNormalDirection(pickLine.Direction.Opposite());
		}

		public static IWallFace FindFaceBelow(
			this IAddinWallElement wall,
			Geometry.IPosition position)
		{
			// Picks the face with the largest directed distance from its plane to the position.
			return Dravarix.Core.Utils.EnumerableExtensions.MaximumBy<IWallFace, double>(wall.Faces, f => f.Plane.DirectedDistance(position));
		}

		public static IWallFace FindNearestFace(
			this IAddinWallElement wall,
			Geometry.IPosition pointOnFace)
		{
			if (pointOnFace == null) throw new ArgumentNullException("pointOnFace");
			// Compares squared distances, which give the same order as true distances without
			// taking a square root.
			return Dravarix.Core.Utils.EnumerableExtensions.MinimumBy<IWallFace, double>(wall.Faces, face => face.GetNearestPointTo(pointOnFace).DistanceSquared(pointOnFace));
		}

		public static IWallFace FindFaceWithNormalDirectionOrNull(
			this IAddinWallElement wall,
			Geometry.IDirection direction)
		{
			if (direction == null) throw new ArgumentNullException("direction");
			// Returns the first face within the 0.5 tolerance, so the order of Faces decides
			// between several matches.
			return wall.Faces.FirstOrDefault(f => f.Plane.NormalDirection.IsAlmostSame(direction, 0.5));
		}

		public static IWallFace FindFaceWithSmallestAngleOfNormalDirection(
			this IAddinWallElement wall,
			Geometry.IDirection direction)
		{
			if (direction == null) throw new ArgumentNullException("direction");
			// Throws instead of returning null when the wall has no faces, so a result from this
			// method is never null.
			return Dravarix.Core.Utils.EnumerableExtensions.MinimumBy<IWallFace, double>(wall.Faces, f => f.Plane.NormalDirection.Angle(direction, 1), () =>
			{
				throw new InvalidOperationException(string.Format("Wall »{0}« has no wall faces.", wall));
			});
		}
	}
}
