using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// A data transfer object class with which to transfer <see cref="PrimitiveGroup"/>
/// instances from one <see cref="AppDomain"/> to another, or serialize them.
/// </para>
/// </summary>
[XmlType("group")]
public class PrimitiveGroupDTO : AbstractGroupDTO
{
    /// <summary>
    /// <para>
    /// The origin that is applied to this group and all its children.
    /// </para>
    /// </summary>
    [XmlAttribute("pos")]
    [DefaultValue("(pos 0 0 0)")]
    public string Position { get; set; } = "(pos 0 0 0)";

    /// <summary>
    /// <para>
    /// The local Z axis that is applied to this group and all its children.
    /// </para>
    /// </summary>
    [XmlAttribute("z-axis")]
    [DefaultValue("(dir 0 0 1)")]
    public string ZAxis { get; set; } = "(dir 0 0 1)";

    /// <summary>
    /// <para>
    /// The (local) Y axis that is applied to this group and all its children.
    /// </para>
    /// </summary>
    [XmlAttribute("y-axis")]
    [DefaultValue("(dir 0 1 0)")]
    public string YAxis { get; set; } = "(dir 0 1 0)";

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="PrimitiveGroupDTO"/> class.
    /// </para>
    /// </summary>
    public PrimitiveGroupDTO()
    { }

    /// <summary>
    /// <para>
    /// Initializes a new instance of the <see cref="PrimitiveGroupDTO"/> class
    /// based on the specified primitive.
    /// </para>
    /// </summary>
    /// <param name="group">
    /// <para>
    /// The <see cref="AnyPrimitive"/> instance on which to base this DTO.
    /// </para>
    /// </param>
    internal PrimitiveGroupDTO(PrimitiveGroup group)
        : base(group)
    {
        // Each expression is written back as text so that the matching constructor of the
        // primitive can parse it again when the model is loaded. The attribute defaults only apply
        // when an attribute is absent from the XML.
        this.Position = group.Position.Expression.ToString()!;
        this.YAxis = group.YAxis.Expression.ToString()!;
        this.ZAxis = group.ZAxis.Expression.ToString()!;
        // Child primitives are converted recursively, each through its own ToDataTransferObject
        // override. Their order is kept, so a save followed by a load returns the children in the
        // same sequence.
        this.Items.AddRange(group.Items.Select(prim => prim.ToDataTransferObject()));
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
    /// <exception cref="ModelLoadingException">
    /// <para>
    /// Thrown when there was an error in the data carried in this
    /// DTO that prevented evaluation of the original expressions.
    /// </para>
    /// </exception>
    protected override AnyPrimitive ToPrimitiveInternal()
        => new PrimitiveGroup(
            position: new DataField<System.Windows.Media.Media3D.Point3D>(
                ExpressionParser.Parse(this.Position)
            ),
            zAxis: new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.ZAxis)
            ),
            yAxis: new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.YAxis)
            ),
            items: this.Items.Select(primDTO => primDTO.ToPrimitive()).ToList()
        );
}
