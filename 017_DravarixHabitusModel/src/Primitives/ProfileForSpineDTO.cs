/*
 * Converts a ProfileForSpine to an XML-serializable form and back: the constructor stores the axis
 * expression as text and each loop vertex as its own DTO, and ToPrimitiveInternal parses that text
 * into a new data field and turns each vertex DTO back into a vertex.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives;

[XmlType("profile-for-spine")]
public class ProfileForSpineDTO : AnyPrimitiveDTO
{
    [XmlAttribute("axis")]
    public string? Axis { get; set; }

    [XmlElement("vertex")]
    public List<LoopVertexDTO>? Vertices { get; set; }

    public ProfileForSpineDTO()
    { }

    internal ProfileForSpineDTO(ProfileForSpine profile)
        : base(profile)
    {
        this.Axis = profile.Axis.Expression.ToString();
        // Vertex order is kept, since it defines the polygon's boundary.
        this.Vertices = profile.Vertices
                               .Select(v => v.ToDataTransferObject())
                               .ToList();
    }

    /// <summary>
    /// Expects Axis and Vertices to have been filled, either by the constructor or by
    /// deserialization.
    /// </summary>
    protected override AnyPrimitive ToPrimitiveInternal()
        => new ProfileForSpine(
            axis: new DataField<System.Windows.Media.Media3D.Vector3D>(
                ExpressionParser.Parse(this.Axis!)
            ),
            vertices: this.Vertices!.Select(v => v.ToVertex()).ToList()
        );
}
