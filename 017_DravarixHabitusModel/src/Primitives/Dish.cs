/*
 * Describes a dish solid through five expression-valued fields. Painting evaluates them in the
 * given context and, only if all succeed, passes the painter a DishData holding concrete numbers;
 * otherwise it logs one evaluation failure. DishData normalizes the values: it takes the absolute
 * diameter, turns the axis into an orientation, and moves the base when the height is negative.
 * DishDTO stores each field as expression text for XML and parses that text back when rebuilding
 * the primitive.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System;
using System.Text;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives
{
  public class DishData
  {
    public Point3D BottomCenter { get; }
    public Orientation Orientation { get; }
    public Vector3D Axis => Orientation.Z;
    public double Diameter { get; }
    public double Height { get; }
    /// <summary>
    /// True when Radius is within 1E-5 of zero, whatever its sign.
    /// </summary>
    public bool IsShpereSegment => Math.Abs(Radius) <= 1E-5;
    public double Radius { get; }
    public Point3D TopCenter => BottomCenter.OffsetBy(Axis, Height);

    /// <summary>
    /// Requires a positive height plus either a near-zero radius or a positive diameter. For
    /// example, height 2 with diameter 0 and radius 0 gives true, while height 2 with diameter 0
    /// and radius 3 gives false.
    /// </summary>
    public bool HasVolume => Height > 0.0 && (IsShpereSegment || Diameter > 0.0);

    public DishData(Point3D bottomCenter, Vector3D axis, double diameter, double height, double radius)
    {
      BottomCenter = bottomCenter;
      // Axis later reads Orientation.Z, not the raw argument.
      Orientation = Orientation.FromZ(axis);
      // A negative diameter is treated the same as its positive value.
      Diameter = Math.Abs(diameter);
      Height = height;
      Radius = radius;

      // TopCenter is read while Height is still negative, so it lies on the other side of the
      // base. That point becomes the new base before the sign is flipped; swapping the two steps
      // would place the base wrongly. Example: with bottom (0,0,0), a unit +Z axis and height -3,
      // the base moves to (0,0,-3) and the height becomes 3.
      if (Height < 0.0)
      {
        BottomCenter = TopCenter;
        Height = -Height;
      }
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine("DishData {");
      sb.AppendLine("  BottomCenter = " + BottomCenter.ToString());
      sb.AppendLine("  Orientation = " + Orientation?.ToString());
      sb.AppendLine("  Diameter = " + Diameter.ToString());
      sb.AppendLine("  Height = " + Height.ToString());
      sb.AppendLine("  Radius = " + Radius.ToString());
      sb.AppendLine("}");
      return sb.ToString();
    }
  }

  [XmlType("dish")]
  public class DishDTO : AnyPrimitiveDTO
  {
    [XmlAttribute("bottom")]
    public string BottomCenter { get; set; }

    [XmlAttribute("axis")]
    public string Axis { get; set; }

    [XmlAttribute("diam")]
    public string Diameter { get; set; }

    [XmlAttribute("height")]
    public string Height { get; set; }

    [XmlAttribute("radius")]
    public string Radius { get; set; }

    public DishDTO() : base()
    {
    }

    internal DishDTO(Dish dish) : base(dish)
    {
      // Each field is kept as its expression source text, so both constants and computed values
      // survive the round trip.
      BottomCenter = dish.BottomCenter.Expression.ToString();
      Axis = dish.Axis.Expression.ToString();
      Diameter = dish.Diameter.Expression.ToString();
      Height = dish.Height.Expression.ToString();
      Radius = dish.Radius.Expression.ToString();
    }

    protected override AnyPrimitive ToPrimitiveInternal()
    {
      // Each attribute is parsed back into an expression; the default constructor's constant
      // fields are replaced through the initializer.
      return new Dish
      {
        BottomCenter = new DataField<Point3D>(ExpressionParser.Parse(BottomCenter)),
        Axis = new DataField<Vector3D>(ExpressionParser.Parse(Axis)),
        Diameter = new DataField<double>(ExpressionParser.Parse(Diameter)),
        Height = new DataField<double>(ExpressionParser.Parse(Height)),
        Radius = new DataField<double>(ExpressionParser.Parse(Radius)),
      };
    }
  }

  public class Dish : AnyPrimitive
  {
    public DataField<Point3D> BottomCenter { get; set; }
    public DataField<Vector3D> Axis { get; set; }
    public DataField<double> Diameter { get; set; }
    public DataField<double> Height { get; set; }
    public DataField<double> Radius { get; set; }

    /// <summary>
    /// With every field zero or default, a painted default dish has zero height and so no volume.
    /// </summary>
    public Dish() : this(
      DataFields.Const<Point3D>(default),
      DataFields.Const<Vector3D>(default),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0)
    )
    {
    }

    public Dish(
      DataField<Point3D> bottomCenter,
      DataField<Vector3D> axis,
      DataField<double> diameter,
      DataField<double> height,
      DataField<double> radius
      )
    {
      BottomCenter = bottomCenter ?? throw new ArgumentNullException(nameof(bottomCenter));
      Axis = axis ?? throw new ArgumentNullException(nameof(axis));
      Diameter = diameter ?? throw new ArgumentNullException(nameof(diameter));
      Height = height ?? throw new ArgumentNullException(nameof(height));
      Radius = radius ?? throw new ArgumentNullException(nameof(radius));
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine("Dish {");
      sb.AppendLine("  BottomCenter = " + BottomCenter?.ToString());
      sb.AppendLine("  Axis = " + Axis?.ToString());
      sb.AppendLine("  Diameter = " + Diameter?.ToString());
      sb.AppendLine("  Height = " + Height?.ToString());
      sb.AppendLine("  Radius = " + Radius?.ToString());
      sb.AppendLine("}");
      return sb.ToString();
    }

    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
    {
      // The && chain stops at the first field that fails, so a dish is never added with some
      // fields unevaluated, and only one failure is logged.
      if (BottomCenter.Evaluate(context, out var bottomCenter) &&
        Axis.Evaluate(context, out var axis) &&
        Diameter.Evaluate(context, out var diameter) &&
        Height.Evaluate(context, out var height) &&
        Radius.Evaluate(context, out var radius))
      {
        painter.AddDish(new DishData(bottomCenter, axis, diameter, height, radius));
      }
      else
      {
        painter.LogEvaluationFailure(this);
      }
    }

    public override AnyPrimitiveDTO ToDataTransferObject()
    {
      return new DishDTO(this);
    }
  }
}
