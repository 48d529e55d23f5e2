using System;
using System.Windows.Media.Media3D;
using System.Text;

using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// Simple axis-aligned ("AA") cuboid primitive.
  /// </summary>
  public class Cuboid : AnyPrimitive {

    /// <summary>
    /// The x-coordinate of the center
    /// </summary>
    public DataField<double> X { get; set; }

    /// <summary>
    /// The y-coordinate of the center
    /// </summary>
    public DataField<double> Y { get; set; }

    /// <summary>
    /// The z-coordinate of the center
    /// </summary>
    public DataField<double> Z { get; set; }

    /// <summary>
    /// The length of the cuboid in x-direction.
    /// Must be greater or equal to zero.
    /// </summary>
    public DataField<double> XLength { get; set; }

    /// <summary>
    /// The length of the cuboid in y-direction.
    /// Must be greater or equal to zero.
    /// </summary>
    public DataField<double> YLength { get; set; }

    /// <summary>
    /// The length of the cuboid in z-direction.
    /// Must be greater or equal to zero
    /// </summary>
    public DataField<double> ZLength { get; set; }

    /// <summary>
    /// Creates a new (default) instance.
    /// </summary>
    public Cuboid() :
      this(DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0),
          DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0)) { }

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="x">The x-coordinate of the center</param>
    /// <param name="y">The y-coordinate of the center</param>
    /// <param name="z">The z-coordinate of the center</param>
    /// <param name="xLength">The length of the cuboid in x-direction</param>
    /// <param name="yLength">The length of the cuboid in y-direction</param>
    /// <param name="zLength">The length of the cuboid in z-direction</param>
    public Cuboid(DataField<double> x, DataField<double> y, DataField<double> z,
      DataField<double> xLength, DataField<double> yLength, DataField<double> zLength) {

      // A null field is rejected here because PaintInternal evaluates every field without a null
      // check.
      X = x ?? throw new ArgumentNullException(nameof(x));
      Y = y ?? throw new ArgumentNullException(nameof(y));
      Z = z ?? throw new ArgumentNullException(nameof(z));
      XLength = xLength ?? throw new ArgumentNullException(nameof(xLength));
      YLength = yLength ?? throw new ArgumentNullException(nameof(yLength));
      ZLength = zLength ?? throw new ArgumentNullException(nameof(zLength));
    }

    /// <summary>
    /// Uses ?. because the public setters can assign null after construction.
    /// </summary>
    public override string ToString() {
      var buffer = new StringBuilder();
      buffer.AppendLine("Cuboid {");
      buffer.AppendLine($"  X = {X?.ToString()}");
      buffer.AppendLine($"  Y = {Y?.ToString()}");
      buffer.AppendLine($"  Z = {Z?.ToString()}");
      buffer.AppendLine($"  XLength = {XLength?.ToString()}");
      buffer.AppendLine($"  YLength = {YLength?.ToString()}");
      buffer.AppendLine($"  ZLength = {ZLength?.ToString()}");
      buffer.AppendLine("}");
      return buffer.ToString();
    }

    /// <summary>
    /// Evaluation stops at the first field that fails, and the painter gets one failure report
    /// instead of a cuboid built from partial values; negative lengths are made absolute in
    /// CuboidData.
    /// </summary>
    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter) {
      if (X.Evaluate(context, out double x) && Y.Evaluate(context, out double y) && Z.Evaluate(context, out double z) &&
          XLength.Evaluate(context, out double xLength) && YLength.Evaluate(context, out double yLength) && ZLength.Evaluate(context, out double zLength))
        painter.AddCuboid(new CuboidData(new Point3D(x, y, z), xLength, yLength, zLength));
      else
        painter.LogEvaluationFailure(this);
    }

    public override AnyPrimitiveDTO ToDataTransferObject() {
      return new CuboidDTO(this);
    }

  }

}
