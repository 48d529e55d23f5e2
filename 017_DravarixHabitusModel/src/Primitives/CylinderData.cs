using Dravarix.Habitus.Geometry;

using System;
using System.Text;

using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives {

  /// <summary>
  /// Simple data access type for information on a Cylinder (no offset - fixed center).
  /// The axis is orthogonal to its circular top and bottom faces, and can point in any direction.
  /// </summary>
  public class CylinderData {

    /// <summary>
    /// The center point of the cylinder, which is on the center line (axis), not one at an offset
    /// </summary>
    public Point3D BottomCenter { get; }

    /// <summary>
    /// Built from the axis in the constructor, so Axis is the Z direction of this orientation and
    /// not necessarily the vector passed in.
    /// </summary>
    public Orientation Orientation { get; }

    /// <summary>
    /// The axis of the cylinder
    /// </summary>
    public Vector3D Axis => Orientation.Z;

    /// <summary>
    /// The height of the cylinder
    /// </summary>
    public double Height { get; }

    /// <summary>
    /// The diameter of the cylinder
    /// </summary>
    public double Diameter { get; }
    
    /// <summary>
    /// Moves Height along Axis from the bottom centre; the result is only a true length if OffsetBy
    /// or Orientation normalises the axis.
    /// </summary>
    public Point3D TopCenter => BottomCenter.OffsetBy(Axis, Height);

    public Point3D Center => BottomCenter.OffsetBy(Axis, 0.5 * Height);

    public bool HasVolume => Height > 0 && Diameter > 0;

    /// <summary>
    /// A negative height is flipped: the bottom moves to the old top and the height becomes
    /// positive. Example: bottom at z=5 with height -2 becomes bottom at z=3 with height 2, so the
    /// same solid is described.
    /// </summary>
    public CylinderData(Point3D bottomCenter, Vector3D axis, double height, double diameter) {
      this.BottomCenter = bottomCenter;
      this.Orientation = Orientation.FromZ(axis);
      this.Diameter = Math.Abs(diameter);
      this.Height = height;

      if (Height < 0) {
        // TopCenter has to be read before Height is negated, because it is computed from the
        // current Height.
        this.BottomCenter = TopCenter;
        this.Height = -Height;
      }
    }

    public override string ToString() {
      var buffer = new StringBuilder();

      buffer.AppendLine("CylinderData {");
      buffer.AppendLine($"  BottomCenter = {BottomCenter.ToString()}");
      buffer.AppendLine($"  Axis = {Axis.ToString()}");
      buffer.AppendLine($"  Height = {Height.ToString()}");
      buffer.AppendLine($"  Diameter = {Diameter.ToString()}");
      buffer.AppendLine("}");

      return buffer.ToString();
    }

  }

}
