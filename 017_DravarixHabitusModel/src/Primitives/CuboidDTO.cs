using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives {

  /// <summary>
  /// An axis-aligned cuboid. Each edge may have a different length, and
  /// the edges may be zero but not negative.
  /// </summary>
  /// <remarks>
  /// The fields are defined as the coordinates for the cuboid's center point and three
  /// lengths, the lengths being along the x-axis, the y-axis, and the z-axis respectively.
  /// </remarks>
  [XmlType("cuboid")]
  public class CuboidDTO : AnyPrimitiveDTO {

    /// <summary>
    /// The x-coordinate of the center.
    /// </summary>
    [XmlAttribute("x")]
    public string X { get; set; }

    /// <summary>
    /// The y-coordinate of the center.
    /// </summary>
    [XmlAttribute("y")]
    public string Y { get; set; }

    /// <summary>
    /// The z-coordinate of the center.
    /// </summary>
    [XmlAttribute("z")]
    public string Z { get; set; }

    /// <summary>
    /// The length of the cuboid in x-direction.
    /// </summary>
    [XmlAttribute("xlen")]
    public string XLength { get; set; }

    /// <summary>
    /// The length of the cuboid in y-direction.
    /// </summary>
    [XmlAttribute("ylen")]
    public string YLength { get; set; }

    /// <summary>
    /// The length of the cuboid in z-direction.
    /// </summary>
    [XmlAttribute("zlen")]
    public string ZLength { get; set; }

    /// <summary>
    /// Creates a new (default) instance.
    /// </summary>
    public CuboidDTO() {
    }

    /// <summary>
    /// Stores each field as the text of its expression, which ToPrimitiveInternal reads back
    /// through the expression parser.
    /// </summary>
    internal CuboidDTO(Cuboid cuboid) : base(cuboid) {
      X = cuboid.X.Expression.ToString();
      Y = cuboid.Y.Expression.ToString();
      Z = cuboid.Z.Expression.ToString();
      XLength = cuboid.XLength.Expression.ToString();
      YLength = cuboid.YLength.Expression.ToString();
      ZLength = cuboid.ZLength.Expression.ToString();
    }

    /// <summary>
    /// Each attribute is parsed independently; whatever ExpressionParser does with missing or
    /// malformed text carries through to the field it fills.
    /// </summary>
    protected override AnyPrimitive ToPrimitiveInternal() {
      return new Cuboid() {
        X = new DataField<double>(ExpressionParser.Parse(X)),
        Y = new DataField<double>(ExpressionParser.Parse(Y)),
        Z = new DataField<double>(ExpressionParser.Parse(Z)),
        XLength = new DataField<double>(ExpressionParser.Parse(XLength)),
        YLength = new DataField<double>(ExpressionParser.Parse(YLength)),
        ZLength = new DataField<double>(ExpressionParser.Parse(ZLength)),
      };
    }

  }

}
