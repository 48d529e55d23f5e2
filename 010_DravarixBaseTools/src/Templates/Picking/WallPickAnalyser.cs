/*
 * Turns a pick event on a wall into a PickResult holding one face of that wall and a point on it.
 * Each public method supplies its own rule for choosing the face. TryGetWall does the shared work:
 * it checks that the picked item is a wall, applies the rule, and locates the point. Every method
 * returns false and an empty result when no wall or no face is found.
 */
using Dravarix.Base.Addin.Picking;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Utils;
using System;
using System.Linq;

namespace Dravarix.Base.Tools.Templates.Picking
{
    class WallPickAnalyser
    {
        internal static bool TryGetWallByPick(PickEventArgs e, out PickResult pick)
        {
            return TryGetWall(e, wall =>  wall.FindProbablyPickedWallFace(e.PickLine), out pick);
        }
        internal static bool TryGetWallBySameWallfaceNormal(PickEventArgs e, out PickResult pick, IDirection requiredDirection)
        {
            return TryGetWall(e, wall => wall.FindFaceWithSmallestAngleOfNormalDirection(requiredDirection), out pick);
        }
        internal static bool TryGetWallFaceByDirectionAndPosition(PickEventArgs e, out PickResult pick, IDirection direction, IPosition position)
        {
            // The filter drops faces whose normal is within 30° of perpendicular to direction. An
            // angle of 80° is dropped, while 50° or 130° is kept. Of the faces left, the one whose
            // nearest point lies closest to position wins.
            return TryGetWall(e, wall => wall.Faces.Where(f => Math.Abs(f.Plane.NormalDirection.Angle(direction) - 90) > 30).MinimumBy(f => f.GetNearestPointTo(position).DistanceSquared(position)), out pick);
        }
        internal static bool TryGetWallByBestCounterDirection(PickEventArgs e, out PickResult pick, PickResult firstPick)
        {
            return TryGetWall(e, wall => {
                // These are the four in-plane axes of the first pick, both ways along X and Z.
                var firstSectionDirections = new[] { firstPick.Orientation.X, firstPick.Orientation.X.Opposite(), firstPick.Orientation.Z, firstPick.Orientation.Z.Opposite() };
                // A face qualifies when its normal is at least 45° away from the first pick's Y,
                // and its reversed normal lies within 30° of one of those axes. The farthest face,
                // by directed distance along its normal to the first pick position, is chosen.
                return wall.Faces.
                Where(f => Math.Abs(f.Plane.NormalDirection.Angle(firstPick.Orientation.Y)) >= 45
                && firstSectionDirections.Min(d => (f.Plane.NormalDirection.Opposite().Angle(d))) < 30).
                MaximumBy(f => f.Plane.AnchorPosition.DirectedDistance(f.Plane.NormalDirection, firstPick.Position));
                    }, out pick);
        }

        private static bool TryGetWall(PickEventArgs e, Func<IAddinWallElement, IWallFace> getWallFaceOrNull, out PickResult pick)
        {
            // The out value is reset first, so every false return carries EmptyResult.
            pick = PickResult.EmptyResult;
            if (e.Item.AsWall() is not IAddinWallElement pickedWall)
            {
                return false;
            }
            else if (getWallFaceOrNull(pickedWall) is not IWallFace pickedFace)
            {
                return false;
            }
            else
            {
                // The point is where the pick line meets the face plane. When the line and plane
                // do not meet, the nearest face point to the line's start is used instead.
                IPosition position = e.PickLine.IntersectionOrNull(pickedFace.Plane) ?? pickedFace.GetNearestPointTo(e.PickLine.Start);
                pick = new PickResult(pickedFace, position);
                return true;
            }
        }
    }
}
