using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;


using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives {
  /// <summary>
  /// A circular cylinder between two parallel empty faces, orthogonal to the axis.
  /// </summary>
  [XmlType("cylinder")]
  public class CylinderDTO : AnyPrimitiveDTO {

    /// <summary>
    /// Coordinates of the bottom center.
    /// </summary>
    [XmlAttribute("bottom")]
    public string BottomCenter { get; set; }

    /// <summary>
    /// Direction of the cylinder axis.
    /// </summary>
    [XmlAttribute("axis")]
    public string Axis { get; set; }

    /// <summary>
    /// The height of the cylinder.
    /// </summary>
    [XmlAttribute("height")]
    public string Height { get; set; }

    /// <summary>
    /// The diameter of the cylinder.
    /// </summary>
    [XmlAttribute("diam")]
    public string Diameter { get; set; }

    /// <summary>
    /// Creates a new (default) instance.
    /// </summary>
    public CylinderDTO() {
    }

    /// <summary>
    /// Stores each field as its expression text so the cylinder can be rebuilt later by parsing
    /// that text.
    /// </summary>
    internal CylinderDTO(Primitives.Cylinder cylinder) : base(cylinder) {
      BottomCenter = cylinder.BottomCenter.Expression.ToString();
      Axis = cylinder.Axis.Expression.ToString();
      Height = cylinder.Height.Expression.ToString();
      Diameter = cylinder.Diameter.Expression.ToString();
    }

    /// <summary>
    /// Builds a new Cylinder whose fields are the parsed expressions, one per attribute.
    /// </summary>
    protected override AnyPrimitive ToPrimitiveInternal() {
      return new Primitives.Cylinder() {
        BottomCenter = new DataField<Point3D>(ExpressionParser.Parse(BottomCenter)),
        Axis = new DataField<Vector3D>(ExpressionParser.Parse(Axis)),
        Height = new DataField<double>(ExpressionParser.Parse(Height)),
        Diameter = new DataField<double>(ExpressionParser.Parse(Diameter)),
      };
    }

  }

}
