using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Evaluation;
using System;
using System.Text;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// A subtraction of the torus segment of a larger radius minus the torus segment
  /// of a smaller radius
  /// </summary>
  public class CircularTorus : AnyPrimitive {

    /// <summary>
    /// The direction of the line that goes through the center of the minor torus at the position of point A.
    /// </summary>
    public DataField<Vector3D> ADirection { get; set; }

    /// <summary>
    /// The direction of the line that goes through the center of the minor torus at the position of point B.
    /// </summary>
    public DataField<Vector3D> BDirection { get; set; }

    /// <summary>
    /// The center of the circular introduction at the start of this module.
    /// </summary>
    public DataField<Point3D> APosition { get; set; }

    /// <summary>
    /// The center of the circular introduction at the end of this module.
    /// </summary>
    public DataField<Point3D> BPosition { get; set; }

    /// <summary>
    /// The width of the module, which is also the diameter of the module's cross section.
    /// </summary>
    public DataField<double> Diameter { get; set; }

    /// <summary>
    /// Creates a new instance
    /// </summary>
    public CircularTorus() :
        this(DataFields.Const(new Vector3D(0, 0, 0)), DataFields.Const(new Vector3D(0, 0, 0)),
        DataFields.Const(new Point3D(0, 0, 0)), DataFields.Const(new Point3D(0, 0, 0)),
        DataFields.Const(0.0d)) { }

    /// <summary>
    /// Creates a new instance
    /// </summary>
    public CircularTorus(DataField<Vector3D> aDirection, DataField<Vector3D> bDirection,
                    DataField<Point3D> aPosition, DataField<Point3D> bPosition,
                    DataField<double> diameter) {
      // Every field must be non-null, because PaintInternal evaluates each one without a null
      // check; the parameterless constructor supplies constant zeros for that reason.
      ADirection = aDirection ?? throw new ArgumentNullException(nameof(aDirection));
      BDirection = bDirection ?? throw new ArgumentNullException(nameof(bDirection));
      APosition = aPosition ?? throw new ArgumentNullException(nameof(aPosition));
      BPosition = bPosition ?? throw new ArgumentNullException(nameof(bPosition));
      Diameter = diameter ?? throw new ArgumentNullException(nameof(diameter));
    }

    /// <summary>
    /// Uses ?. although the constructor rejects nulls, because the public setters can still assign
    /// null later.
    /// </summary>
    public override string ToString() {
      var buffer = new StringBuilder();
      buffer.AppendLine("CircularTorus {");
      buffer.AppendLine($"  ADirection = {ADirection?.ToString()}");
      buffer.AppendLine($"  BDirection = {BDirection?.ToString()}");
      buffer.AppendLine($"  APosition = {APosition?.ToString()}");
      buffer.AppendLine($"  BPosition = {BPosition?.ToString()}");
      buffer.AppendLine($"  Diameter = {Diameter?.ToString()}");
      buffer.AppendLine("}");
      return buffer.ToString();
    }

    /// <summary>
    /// The &amp;&amp; chain stops at the first field that fails to evaluate, so later fields are
    /// never evaluated and the painter gets one failure report instead of a torus built from
    /// partial values.
    /// </summary>
    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter) {
      if (ADirection.Evaluate(context, out Vector3D aDirection) && BDirection.Evaluate(context, out Vector3D bDirection) &&
          APosition.Evaluate(context, out Point3D aPosition) && BPosition.Evaluate(context, out Point3D bPosition) &&
          Diameter.Evaluate(context, out double diameter))
        painter.AddCircularTorus(new CircularTorusData(aDirection, bDirection, aPosition, bPosition, diameter));
      else
        painter.LogEvaluationFailure(this);
    }

    /// <summary>
    /// Conversion to the XML form goes through CircularTorusDTO, which takes the current field
    /// values from this instance.
    /// </summary>
    public override AnyPrimitiveDTO ToDataTransferObject() {
      return new CircularTorusDTO(this);
    }

  }

}
