/*
 * Models an extruded profile: a closed loop of 2D vertices, each with a fillet radius, placed in a
 * frame given by an anchor position, two direction vectors and a local origin, and swept through a
 * height. Extrusion holds expression fields. Painting evaluates them and every vertex in the
 * context; if all succeed it gives the painter an ExtrusionData with concrete values, otherwise it
 * logs one failure and adds nothing. ExtrusionData builds an orientation from the two directions
 * and normalizes a negative height. ExtrusionDTO and LoopVertexDTO keep each field as expression
 * text for XML and parse it back.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives
{
  public class ExtrusionData
  {
    public Anchor Anchor { get; }
    public Point3D LocalOrigin { get; }
    public double Height { get; }
    /// <summary>
    /// These three values are read from the anchor built in the constructor, so ADirection and
    /// BDirection come from the computed orientation, not from the raw arguments.
    /// </summary>
    public Point3D APosition => Anchor.Position;
    public Vector3D ADirection => Anchor.Orientation.X;
    public Vector3D BDirection => Anchor.Orientation.Y;
    public IList<PositionWithFillet> Vertices { get; }
    /// <summary>
    /// Volume needs a positive height, a Z axis that can be normalized, and at least three
    /// vertices. A profile with two vertices, or with zero height, reports false.
    /// </summary>
    public bool HasVolume
    {
      get
      {
        if (Height > 0.0)
        {
          var axis = Anchor.Orientation.Z;
          if (axis.CanNormalize())
          {
            return Vertices.Count >= 3;
          }
        }

        return false;
      }
    }

    public ExtrusionData(
      Point3D aPosition,
      Vector3D aDirection,
      Vector3D bDirection,
      Point3D localOrigin,
      double height,
      IList<PositionWithFillet> vertices)
    {

      // Point3D is a value type, so Offset changes only this local copy. Moving the origin down by
      // the height and flipping the sign keeps the same span. Example: origin z=5 with height -2
      // becomes origin z=3 with height 2.
      if (height < 0.0)
      {
        localOrigin.Offset(0, 0, height);
        height = -height;
      }

      LocalOrigin = localOrigin;
      Height = height;
      Anchor = new Anchor(
        aPosition,
        Orientation.FromXAndAdjustedY(aDirection, bDirection)
      );
      // The vertex list is stored by reference, not copied.
      Vertices = vertices ?? throw new System.ArgumentNullException(nameof(vertices));
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine("ExtrusionData {");
      sb.AppendLine("  Anchor = " + Anchor?.ToString());
      sb.AppendLine("  LocalOrigin = " + LocalOrigin.ToString());
      sb.AppendLine("  Height = " + Height.ToString());
      sb.AppendLine("  Vertices = [");
      for (int i = 0; i < Vertices.Count; i++)
      {
        sb.AppendLine($"    [{i}] = {Vertices[i]}");
      }
      sb.AppendLine("  ]");
      sb.AppendLine("}");
      return sb.ToString();
    }
  }

  [XmlType("extrusion")]
  public class ExtrusionDTO : AnyPrimitiveDTO
  {
    [XmlAttribute("anchor-pos")]
    [DefaultValue("(pos 0 0 0)")]
    public string APosition { get; set; }

    [XmlAttribute("x-axis")]
    public string ADirection { get; set; }

    [XmlAttribute("y-axis")]
    public string BDirection { get; set; }

    [XmlAttribute("x")]
    public string X { get; set; }

    [XmlAttribute("y")]
    public string Y { get; set; }

    [XmlAttribute("z")]
    public string Z { get; set; }

    [XmlAttribute("height")]
    public string Height { get; set; }

    /// <summary>
    /// Vertices are written as repeated vertex child elements with no wrapper element.
    /// </summary>
    [XmlElement("vertex")]
    public List<LoopVertexDTO> Vertices { get; set; }

    public ExtrusionDTO() : base()
    {
      // The list is created here so that the deserializer has a collection to fill, and an
      // extrusion with no vertex elements ends up with an empty list instead of null.
      Vertices = new List<LoopVertexDTO>();
      APosition = "(pos 0 0 0)";
    }

    internal ExtrusionDTO(Extrusion extrusion) : base(extrusion)
    {
      APosition = extrusion.APosition.Expression.ToString();
      ADirection = extrusion.ADirection.Expression.ToString();
      BDirection = extrusion.BDirection.Expression.ToString();
      X = extrusion.X.Expression.ToString();
      Y = extrusion.Y.Expression.ToString();
      Z = extrusion.Z.Expression.ToString();
      Height = extrusion.Height.Expression.ToString();
      // Each vertex keeps its own expression text through LoopVertexDTO.
      Vertices = extrusion.Vertices.Select(v => v.ToDataTransferObject()).ToList();
    }

    protected override AnyPrimitive ToPrimitiveInternal()
    {
      // The X, Y and Z attributes become the three coordinates of the local origin once evaluated
      // at paint time.
      return new Extrusion(
        new DataField<Point3D>(ExpressionParser.Parse(APosition)),
        new DataField<Vector3D>(ExpressionParser.Parse(ADirection)),
        new DataField<Vector3D>(ExpressionParser.Parse(BDirection)),
        new DataField<double>(ExpressionParser.Parse(X)),
        new DataField<double>(ExpressionParser.Parse(Y)),
        new DataField<double>(ExpressionParser.Parse(Z)),
        new DataField<double>(ExpressionParser.Parse(Height)),
        Vertices.Select(v => v.ToVertex()).ToList()
      );
    }
  }

  public class Extrusion : AnyPrimitive
  {
    public DataField<Point3D> APosition { get; set; }
    public DataField<Vector3D> ADirection { get; set; }
    public DataField<Vector3D> BDirection { get; set; }
    public DataField<double> X { get; set; }
    public DataField<double> Y { get; set; }
    public DataField<double> Z { get; set; }
    public DataField<double> Height { get; set; }
    public IList<LoopVertex> Vertices { get; set; }

    /// <summary>
    /// The default extrusion has zero height and no vertices, so it has no volume when painted.
    /// </summary>
    public Extrusion() : this(
      DataFields.Const<Point3D>(default),
      DataFields.Const<Vector3D>(default),
      DataFields.Const<Vector3D>(default),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      new List<LoopVertex>()
    )
    {
    }

    public Extrusion(
      DataField<Point3D> aPosition,
      DataField<Vector3D> aDirection,
      DataField<Vector3D> bDirection,
      DataField<double> x,
      DataField<double> y,
      DataField<double> z,
      DataField<double> height,
      IList<LoopVertex> vertices
      )
    {
      APosition = aPosition ?? throw new System.ArgumentNullException(nameof(aPosition));
      ADirection = aDirection ?? throw new System.ArgumentNullException(nameof(aDirection));
      BDirection = bDirection ?? throw new System.ArgumentNullException(nameof(bDirection));
      X = x ?? throw new System.ArgumentNullException(nameof(x));
      Y = y ?? throw new System.ArgumentNullException(nameof(y));
      Z = z ?? throw new System.ArgumentNullException(nameof(z));
      Height = height ?? throw new System.ArgumentNullException(nameof(height));
      Vertices = vertices ?? throw new System.ArgumentNullException(nameof(vertices));
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      sb.AppendLine("Extrusion {");
      sb.AppendLine("  APosition = " + APosition?.ToString());
      sb.AppendLine("  ADirection = " + ADirection?.ToString());
      sb.AppendLine("  BDirection = " + BDirection?.ToString());
      sb.AppendLine("  X = " + X?.ToString());
      sb.AppendLine("  Y = " + Y?.ToString());
      sb.AppendLine("  Z = " + Z?.ToString());
      sb.AppendLine("  Height = " + Height?.ToString());
      sb.AppendLine("  Vertices = [");
      for (int i = 0; i < Vertices.Count; i++)
      {
        sb.AppendLine($"    [{i}] = {Vertices[i]}");
      }
      sb.AppendLine("  ]");
      sb.AppendLine("}");
      return sb.ToString();
    }

    protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
    {
      // The && chain stops at the first field that fails, and that failure is logged once in the
      // else branch.
      if (APosition.Evaluate(context, out var aPos) &&
        ADirection.Evaluate(context, out var aDir) &&
        BDirection.Evaluate(context, out var bDir) &&
        X.Evaluate(context, out var x) &&
        Y.Evaluate(context, out var y) &&
        Z.Evaluate(context, out var z) &&
        Height.Evaluate(context, out var height)
        )
      {
        // The list is given a capacity of one slot per vertex.
        var vertices = new List<PositionWithFillet>(Vertices.Count);
        foreach (var vertex in Vertices)
        {
          // The out type selects the PositionWithFillet overload, which also fails when a vertex
          // has any non-zero delta. One such vertex makes the whole extrusion fail; returning here
          // ensures that no partial profile reaches the painter.
          if (vertex.Evaluate(context, out PositionWithFillet p))
          {
            vertices.Add(p);
          }
          else
          {
            painter.LogEvaluationFailure(this);
            return;
          }
        }

        // The height is passed as evaluated, so ExtrusionData handles the negative-height case.
        painter.AddExtrusion(new ExtrusionData(aPos, aDir, bDir, new Point3D(x, y, z), height, vertices));
      }
      else
      {
        painter.LogEvaluationFailure(this);
      }
    }

    public override AnyPrimitiveDTO ToDataTransferObject()
    {
      return new ExtrusionDTO(this);
    }
  }

  /// <summary>
  /// One profile corner: expression-valued coordinates and fillet radius, plus delta values that
  /// the three-argument constructor sets to constant zero.
  /// </summary>
  public class LoopVertex
  {
    public DataField<double> X { get; set; }
    public DataField<double> Y { get; set; }
    public DataField<double> Radius { get; set; }
    public DataField<double> DeltaX { get; set; }
    public DataField<double> DeltaY { get; set; }
    public DataField<double> DeltaRadius { get; set; }

    public LoopVertex() : this(
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0),
      DataFields.Const<double>(0)
    )
    {
    }

    public LoopVertex(
      DataField<double> x,
      DataField<double> y,
      DataField<double> radius)
      : this(x, y, radius, DataFields.Const<double>(0), DataFields.Const<double>(0), DataFields.Const<double>(0))
    {
    }

    public LoopVertex(
      DataField<double> x,
      DataField<double> y,
      DataField<double> radius,
      DataField<double> dx,
      DataField<double> dy,
      DataField<double> deltaRadius
      )
    {
      X = x ?? throw new System.ArgumentNullException(nameof(x));
      Y = y ?? throw new System.ArgumentNullException(nameof(y));
      Radius = radius ?? throw new System.ArgumentNullException(nameof(radius));
      DeltaX = dx ?? throw new System.ArgumentNullException(nameof(dx));
      DeltaY = dy ?? throw new System.ArgumentNullException(nameof(dy));
      DeltaRadius = deltaRadius ?? throw new System.ArgumentNullException(nameof(deltaRadius));
    }

    /// <summary>
    /// Returns false both when an expression fails and when every expression evaluates but a delta
    /// is non-zero; in either case data is null.
    /// </summary>
    internal bool Evaluate(IEvaluationContext context, out PositionWithFillet data)
    {
      if (X.Evaluate(context, out double x) &&
        Y.Evaluate(context, out double y) &&
        Radius.Evaluate(context, out double radius) &&
        DeltaX.Evaluate(context, out double dx) &&
        DeltaY.Evaluate(context, out double dy) &&
        DeltaRadius.Evaluate(context, out double deltaRadius) &&
        dx == 0 && dy == 0 && deltaRadius == 0
        )
      {
        var p = new Point2D(x, y);
        data = new PositionWithFillet(ref p, radius);
        return true;
      }

      data = null;
      return false;
    }

    /// <summary>
    /// Unlike the overload above, this one accepts any delta values and carries them in the result.
    /// </summary>
    internal bool Evaluate(IEvaluationContext context, out PositionWithFilletDelta data)
    {
      if (X.Evaluate(context, out double x) &&
        Y.Evaluate(context, out double y) &&
        Radius.Evaluate(context, out double radius) &&
        DeltaX.Evaluate(context, out double dx) &&
        DeltaY.Evaluate(context, out double dy) &&
        DeltaRadius.Evaluate(context, out double deltaRadius)
        )
      {
        var p = new Point2D(x, y);
        var delta = new Vector2D(dx, dy);
        data = new PositionWithFilletDelta(ref p, radius, ref delta, deltaRadius);
        return true;
      }

      data = null;
      return false;
    }

    public override string ToString()
    {
      // The delta values are left out of this text.
      return $"{X},{Y} rad={Radius}";
    }

    public LoopVertexDTO ToDataTransferObject()
    {
      return new LoopVertexDTO(this);
    }
  }

  [XmlType("vertex")]
  public class LoopVertexDTO
  {
    [XmlAttribute("x")]
    public string X { get; set; }

    [XmlAttribute("y")]
    public string Y { get; set; }

    /// <summary>
    /// This default and the constructor's "0" values for the four optional attributes mean that a
    /// missing attribute reads back as zero, and a field whose text is exactly "0" is left out when
    /// written.
    /// </summary>
    [XmlAttribute("radius")]
    [DefaultValue("0")]
    public string Radius { get; set; }

    [XmlAttribute("dx")]
    [DefaultValue("0")]
    public string DeltaX { get; set; }

    [XmlAttribute("dy")]
    [DefaultValue("0")]
    public string DeltaY { get; set; }

    [XmlAttribute("delta-radius")]
    [DefaultValue("0")]
    public string DeltaRadius { get; set; }

    public LoopVertexDTO() : base()
    {
      Radius = "0";
      DeltaX = "0";
      DeltaY = "0";
      DeltaRadius = "0";
    }

    /// <summary>
    /// X and Y have no default, so they are always written.
    /// </summary>
    internal LoopVertexDTO(LoopVertex vertex) : base()
    {
      X = vertex.X.Expression.ToString();
      Y = vertex.Y.Expression.ToString();
      Radius = vertex.Radius.Expression.ToString();
      DeltaX = vertex.DeltaX.Expression.ToString();
      DeltaY = vertex.DeltaY.Expression.ToString();
      DeltaRadius = vertex.DeltaRadius.Expression.ToString();
    }

    /// <summary>
    /// Each attribute is parsed into its own field through the six-argument constructor, so deltas
    /// survive the round trip.
    /// </summary>
    public LoopVertex ToVertex()
    {
      return new LoopVertex(
        new DataField<double>(ExpressionParser.Parse(X)),
        new DataField<double>(ExpressionParser.Parse(Y)),
        new DataField<double>(ExpressionParser.Parse(Radius)),
        new DataField<double>(ExpressionParser.Parse(DeltaX)),
        new DataField<double>(ExpressionParser.Parse(DeltaY)),
        new DataField<double>(ExpressionParser.Parse(DeltaRadius))
        );
    }
  }
}
