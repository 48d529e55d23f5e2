using System;
using System.Text;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// Simple data access type for information on a Cuboid that is
  /// x/y/z aligned.
  /// </summary>
  public class CuboidData {

    /// <summary>
    /// The center point of the cuboid
    /// </summary>
    public Point3D Center { get; }

    /// <summary>
    /// The length in x-direction of the cuboid
    /// </summary>
    public double XLength { get; }

    /// <summary>
    /// The length in y-direction of the cuboid
    /// </summary>
    public double YLength { get; }

    /// <summary>
    /// The length in z-direction of the cuboid
    /// </summary>
    public double ZLength { get; }

    /// <summary>
    /// Because the constructor stores absolute values, a length of zero is the only way for this to
    /// be false.
    /// </summary>
    public bool HasVolume => XLength > 0 && YLength > 0 && ZLength > 0;

    /// <summary>
    /// Negative lengths are turned positive; for example, lengths (-2, 3, 4) give a 2 x 3 x 4
    /// cuboid around the same centre.
    /// </summary>
    public CuboidData(Point3D center, double xLength, double yLength, double zLength) {
      this.Center = center;
      this.XLength = Math.Abs(xLength);
      this.YLength = Math.Abs(yLength);
      this.ZLength = Math.Abs(zLength);
    }

    public override string ToString() {
      var buffer = new StringBuilder();

      buffer.AppendLine("CuboidData {");
      buffer.AppendLine($"  Center = {Center.ToString()}");
      buffer.AppendLine($"  XLength = {XLength.ToString()}");
      buffer.AppendLine($"  YLength = {YLength.ToString()}");
      buffer.AppendLine($"  ZLength = {ZLength.ToString()}");
      buffer.AppendLine("}");

      return buffer.ToString();
    }

  }
}
