/*
 * SnoutData holds the evaluated geometry of a snout: a bottom center, an orientation built from an
 * A axis and a B axis, a height, bottom and top diameters, and an offset of the top center along
 * the B axis. The constructor takes absolute values of the diameters. It also rewrites a negative
 * height by swapping the two ends, so the stored Height is never negative.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives
{
    public class SnoutData
    {
        public Point3D BottomCenter { get; }
        public Orientation Orientation { get; }
        public Vector3D AAxis => this.Orientation.Z;
        public Vector3D BAxis => this.Orientation.Y;
        public double Height { get; }
        public double BottomDiameter { get; }
        public double TopDiameter { get; }
        public double TopBOffset { get; }

        /// <summary>
        /// HasVolume requires a positive height and at least one nonzero diameter, so a snout that
        /// narrows to a point at one end still counts.
        /// </summary>
        public bool HasVolume => this.Height > 0 && (this.BottomDiameter > 0 || this.TopDiameter > 0);

        /// <summary>
        /// TopCenter starts at BottomCenter, moves Height along AAxis, then moves TopBOffset along
        /// BAxis.
        /// </summary>
        public Point3D TopCenter => this.BottomCenter.OffsetBy(this.AAxis, this.Height).OffsetBy(this.BAxis, this.TopBOffset);

        public SnoutData(
            Point3D bottomCenter,
            Vector3D aAxis,
            Vector3D bAxis,
            double height,
            double bottomDiameter,
            double topDiameter,
            double topBOffset)
        {
            this.BottomCenter = bottomCenter;
            this.Orientation = Orientation.FromZAndAdjustedY(aAxis, bAxis);
            this.BottomDiameter = Math.Abs(bottomDiameter);
            this.TopDiameter = Math.Abs(topDiameter);
            this.TopBOffset = topBOffset;
            this.Height = height;

            // A negative height flips the ends. For height -4, bottom diameter 2, top diameter 6
            // and offset 1, the new bottom is the old top, the height becomes 4, the offset
            // becomes -1 and the diameters swap to 6 and 2. The new top then lands on the old
            // bottom. TopCenter must be read before Height and TopBOffset are negated.
            if (this.Height < 0)
            {
                this.BottomCenter = this.TopCenter;
                this.Height = -this.Height;
                this.TopBOffset = -this.TopBOffset;
                var d = this.BottomDiameter;
                this.BottomDiameter = this.TopDiameter;
                this.TopDiameter = d;
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("SnoutData {");
            sb.AppendLine($"  BottomCenter = {this.BottomCenter}");
            sb.AppendLine($"  AAxis = {this.AAxis}");
            sb.AppendLine($"  BAxis = {this.BAxis}");
            sb.AppendLine($"  Height = {this.Height}");
            sb.AppendLine($"  BottomDiameter = {this.BottomDiameter}");
            sb.AppendLine($"  TopDiameter = {this.TopDiameter}");
            sb.AppendLine($"  TopBOffset = {this.TopBOffset}");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }
}
