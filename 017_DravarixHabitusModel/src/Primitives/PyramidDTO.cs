using System.ComponentModel;
using System.Xml.Serialization;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// A data transfer object class with which to transfer <see cref="Pyramid"/>
/// instances from one <see cref="AppDomain"/> to another, or serialize them.
/// </para>
/// </summary>
[XmlType("pyramid")]
public class PyramidDTO : AnyPrimitiveDTO
{
    /// <summary>
    /// <para>
    /// Gets the position data that define the center of the
    /// pyramid's bottom.
    /// </para>
    /// </summary>
    [XmlAttribute("bottom")]
    public string? BottomCenter { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector data that define the up direction of the
    /// pyramid, i.e. the axis along the direction of which to
    /// define the height.
    /// </para>
    /// </summary>
    [XmlAttribute("up-axis")]
    public string? AAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector data that define the direction along the
    /// B-axis over which the widths given in the
    /// <see cref="BottomBWidth"/> and <see cref="TopBWidth"/>
    /// properties extend.
    /// </para>
    /// </summary>
    [XmlAttribute("offset-b-axis")]
    public string? BAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector data that define the direction along the
    /// C axis over which the widths given in the
    /// <see cref="BottomCWidth"/> and <see cref="TopCWidth"/>
    /// properties extend.
    /// </para>
    /// </summary>
    [XmlAttribute("offset-c-axis")]
    public string? CAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the height of the pyramid.
    /// </para>
    /// </summary>
    [XmlAttribute("height")]
    public string? Height { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the width of the bottom edge
    /// of the pyramid along the front-back axis.
    /// </para>
    /// </summary>
    [XmlAttribute("bottom-b-width")]
    public string? BottomBWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the width of the bottom edge
    /// of the pyramid along the side-wise axis.
    /// </para>
    /// </summary>
    [XmlAttribute("bottom-c-width")]
    public string? BottomCWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the width of the top edge
    /// of the pyramid along the front-back axis.
    /// </para>
    /// </summary>
    [XmlAttribute("top-b-width")]
    public string? TopBWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the width of the top edge
    /// of the pyramid along the side-wise axis.
    /// </para>
    /// </summary>
    [XmlAttribute("top-c-width")]
    public string? TopCWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the distance by which to
    /// offset the center of the top edge of the pyramid from the
    /// center of the bottom edge along the front-back axis.
    /// </para>
    /// </summary>
    [XmlAttribute("top-b-offset")]
    [DefaultValue("0")]
    public string? TopBOffset { get; set; }

    /// <summary>
    /// <para>
    /// Gets the scalar data that define the distance by which to
    /// offset the center of the top edge of the pyramid from the
    /// center of the bottom edge along the side-wise axis.
    /// </para>
    /// </summary>
    [XmlAttribute("top-c-offset")]
    [DefaultValue("0")]
    public string? TopCOffset { get; set; }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="PyramidDTO"/> class.
    /// </para>
    /// </summary>
    public PyramidDTO()
    {
        // The offsets start at "0" to match the DefaultValue attributes. When XML omits them, they
        // still parse to zero rather than to null.
        this.TopBOffset = "0";
        this.TopCOffset = "0";
    }

    /// <summary>
    /// <para>
    /// Initializes a new instance of the <see cref="PyramidDTO"/> class
    /// based on the specified primitive.
    /// </para>
    /// </summary>
    /// <param name="pyramid">
    /// <para>
    /// The <see cref="Pyramid"/> instance on which to base this DTO.
    /// </para>
    /// </param>
    internal PyramidDTO(Pyramid pyramid)
        : base(pyramid)
    {
        // Every field is written back as expression text. The fields without a DefaultValue
        // attribute are always emitted, while the offsets are omitted when they equal "0".
        this.BottomCenter = pyramid.BottomCenter.Expression.ToString();
        // AAxis is stored under the XML attribute "up-axis". It is the direction the height is
        // measured along.
        this.AAxis = pyramid.AAxis.Expression.ToString();
        this.BAxis = pyramid.BAxis.Expression.ToString();
        this.CAxis = pyramid.CAxis.Expression.ToString();
        this.Height = pyramid.Height.Expression.ToString();
        this.BottomBWidth = pyramid.BottomBWidth.Expression.ToString();
        this.BottomCWidth = pyramid.BottomCWidth.Expression.ToString();
        this.TopBWidth = pyramid.TopBWidth.Expression.ToString();
        this.TopCWidth = pyramid.TopCWidth.Expression.ToString();
        this.TopBOffset = pyramid.TopBOffset.Expression.ToString();
        this.TopCOffset = pyramid.TopCOffset.Expression.ToString();
    }

    /// <summary>
    /// <para>
    /// Converts this DTO instance to its <see cref="AnyPrimitive"/>
    /// representation.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// A <see cref="AnyPrimitive"/> instance that represents the same
    /// geometry data as this instance.
    /// </para>
    /// </returns>
    /// <exception cref="Exceptions.ModelLoadingException">
    /// <para>
    /// Thrown when there was an error in the data carried in this
    /// DTO that prevented evaluation of the original expressions.
    /// </para>
    /// </exception>
    protected override AnyPrimitive ToPrimitiveInternal()
        => new Pyramid
        {
            BottomCenter = new DataField<System.Windows.Media.Media3D.Point3D>(
                ExpressionParser.Parse(this.BottomCenter)
            ),
            AAxis = new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.AAxis)
            ),
            BAxis = new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.BAxis)
            ),
            CAxis = new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.CAxis)
            ),
            Height = new DataField<double>(
                ExpressionParser.Parse(this.Height)
            ),
            BottomBWidth = new DataField<double>(
                ExpressionParser.Parse(this.BottomBWidth)
            ),
            BottomCWidth = new DataField<double>(
                ExpressionParser.Parse(this.BottomCWidth)
            ),
            TopBWidth = new DataField<double>(
                ExpressionParser.Parse(this.TopBWidth)
            ),
            TopCWidth = new DataField<double>(
                ExpressionParser.Parse(this.TopCWidth)
            ),
            TopBOffset = new DataField<double>(
                ExpressionParser.Parse(this.TopBOffset)
            ),
            TopCOffset = new DataField<double>(
                ExpressionParser.Parse(this.TopCOffset)
            ),
        };
}
