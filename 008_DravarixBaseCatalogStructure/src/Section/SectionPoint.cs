/*
 * Places a profile in space by a position and an orientation. These are given directly, or derived
 * from a volume box whose centre becomes the position. In the second case, the orientation is
 * turned so that the profile's width and depth best match the box's extents.
 */
using System;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.VolumeBox;

namespace Dravarix.Base.Catalog.Structure.Section
{
    public class SectionPoint : ISectionPoint
    {
        public SectionPoint(IPosition anchor, IOrientation orientation, Profiles.IProfile profile)
        {
            Position = anchor;
            Orientation = orientation;
            Profile = profile;
        }

        public SectionPoint(IVolumeBox volumeBox, Profiles.IProfile profile)
        {
            // Profile must be set before GetDistanceSum runs, because that method reads the
            // profile's width and depth.
            Profile = profile;
            IOrientation ori = volumeBox.Orientation;

            // For example, a 100 x 60 profile in a box measuring 60 along X and 100 along Y scores
            // 80 unturned and 0 swapped, so the box orientation is rotated 90 about Z. On a tie,
            // it is kept unrotated.
            if (GetDistanceSum(ori.X, ori.Y, volumeBox) > GetDistanceSum(ori.Y, ori.X, volumeBox))
            {
                ori = ori.Rotate(ori.Z, 90);
            }

            Position = volumeBox.Center;
            Orientation = ori;
        }

        /// <summary>
        /// Only Position can be reassigned after construction.
        /// </summary>
        public IPosition Position { get; set; }
        public IOrientation Orientation { get; }
        public Profiles.IProfile Profile { get; }

        private double GetDistanceSum(IDirection xDir, IDirection yDir, IVolumeBox box)
        {
            double xDist = box.WidthAlong(xDir);
            double yDist = box.WidthAlong(yDir);
            // The score is the total mismatch between the box extents along the two directions and
            // the profile's width and depth.
            return Math.Abs(xDist - Profile.Width) + Math.Abs(yDist - Profile.Depth);
        }
    }
}
