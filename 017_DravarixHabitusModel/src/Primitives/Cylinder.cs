using Dravarix.Habitus.Model.Evaluation;

using System;
using System.Text;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// This class represents a cylinder that has empty ends orthogonal to its axis.
  /// </summary>
  public class Cylinder : AnyPrimitive {

    /// <summary>
    /// The centre of the bottom face; negative heights are handled in CylinderData by moving it to
    /// the other end.
    /// </summary>
    public DataField<Point3D> BottomCenter { get; set; }

    /// <summary>
    /// The direction of the cylinder, passed to CylinderData, which builds an Orientation from it.
    /// </summary>
    public DataField<Vector3D> Axis { get; set; }

    /// <summary>
    /// The height of the cylinder along its axis
    /// </summary>
    public DataField<double> Height { get; set; }

    /// <summary>
    /// The diameter of the cylinder
    /// </summary>
    public DataField<double> Diameter { get; set; }

    /// <summary>
    /// Creates a new (default) instance.
    /// </summary>
    public Cylinder() :
      this(DataFields.Const(new Point3D(0, 0, 0)), DataFields.Const(new Vector3D(0, 0, 0)), DataFields.Const(0.0), DataFields.Const(0.0)) { }

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public Cylinder(DataField<Point3D> bottomCenter, DataField<Vector3D> axis,
      DataField<double> height, DataField<double> diameter) {

      // A null field is rejected here because PaintInternal evaluates every field without a null
      // check.
      BottomCenter = bottomCenter ?? throw new ArgumentNullException(nameof(bottomCenter));
      Axis = axis ?? throw new ArgumentNullException(nameof(axis));
      Height = height ?? throw new ArgumentNullException(nameof(height));
      Diameter = diameter ?? throw new ArgumentNullException(nameof(diameter));
    }

    public override string ToString() {
      var buffer = new StringBuilder();
      buffer.AppendLine("Cylinder {");
      buffer.AppendLine($"  BottomCenter = {BottomCenter?.ToString()}");
      buffer.AppendLine($"  Axis = {Axis?.ToString()}");
      buffer.AppendLine($"  Height = {Height?.ToString()}");
      buffer.AppendLine($"  Diameter = {Diameter?.ToString()}");
      buffer.AppendLine("}");
      return buffer.ToString();
    }

    /// <summary>
    /// Evaluation stops at the first field that fails, and the painter gets one failure report;
    /// CylinderData makes the diameter absolute and flips a negative height.
    /// </summary>
    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter) {
      if (BottomCenter.Evaluate(context, out Point3D center) && Axis.Evaluate(context, out Vector3D axis) &&
          Height.Evaluate(context, out double height) && Diameter.Evaluate(context, out double diameter))
        painter.AddCylinder(new CylinderData(center, axis, height, diameter));
      else
        painter.LogEvaluationFailure(this);
    }

    public override AnyPrimitiveDTO ToDataTransferObject() {
      return new CylinderDTO(this);
    }

  }
}
