using System.Linq;

using Dravarix.Base.Utils;
using Dravarix.Core.Utils;

namespace Dravarix.Base.Geometry.VolumeBox {
    public static class VolumeBoxExtensions {
        public static void ExpandBy(this IVolumeBox box, double radius) {
            box.ExpandBy(radius, radius, radius);
        }

        public static OrientedVolumeBox ToZSliceBox(OrientedVolumeBox originalBox, IPosition slicePosition) {
            var sliceBox = originalBox.Clone() as OrientedVolumeBox;
            sliceBox.SliceTo(slicePosition);
            return sliceBox;
        }

        public static double WidthAlongX(this IVolumeBox box) {
            return box.WidthAlong(box.Orientation.X);
        }

        public static double WidthAlongY(this IVolumeBox box) {
            return box.WidthAlong(box.Orientation.Y);
        }

        public static double WidthAlongZ(this IVolumeBox box) {
            return box.WidthAlong(box.Orientation.Z);
        }

        /// <summary>
        /// Choose one of the faces of the given box which directs with the given angle within the angular tolerance.
        /// If none found, return the face that is the closest direction in angle.
        /// </summary>
        public static IPlane GetFaceWithInwardNormal(this IVolumeBox box, IDirection direction) {
            return box.InwardPointingFaces.FirstOrDefault(f => f.NormalDirection.IsAlmostSame(direction, 0.5))
                ?? box.InwardPointingFaces.MinimumBy(f => f.NormalDirection.Angle(direction, 1));

        }
    }
}
