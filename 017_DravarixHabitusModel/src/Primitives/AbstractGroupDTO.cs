using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// The abstract base type for DTOs that represent group primitives, either raw
/// or for spine geometries.
/// </para>
/// </summary>
public abstract class AbstractGroupDTO : AnyPrimitiveDTO
{
    /// <summary>
    /// <para>
    /// The DTOs that define the primitives that constitute this primitive group.
    /// </para>
    /// </summary>
    [XmlElement(typeof(BoxingDTO))]
    [XmlElement(typeof(CircularTorusDTO))]
    [XmlElement(typeof(CuboidDTO))]
    [XmlElement(typeof(CylinderDTO))]
    [XmlElement(typeof(DifferencePrimitiveDTO))]
    [XmlElement(typeof(DishDTO))]
    [XmlElement(typeof(ExtrusionDTO))]
    [XmlElement(typeof(PrimitiveGroupDTO))]
    [XmlElement(typeof(PyramidDTO))]
    [XmlElement(typeof(RectangularTorusDTO))]
    [XmlElement(typeof(RevolutionDTO))]
    [XmlElement(typeof(SnoutDTO))]
    [XmlElement(typeof(AnnulusForSpineDTO))]
    [XmlElement(typeof(ProfileForSpineDTO))]
    [XmlElement(typeof(RectangleForSpineDTO))]
    [XmlElement(typeof(TubingDTO))]
    [XmlElement(typeof(AnyPrimitiveDTO))]
    public System.Collections.Generic.List<AnyPrimitiveDTO> Items { get; set; }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the <see cref="AbstractGroupDTO"/>
    /// class.
    /// </para>
    /// </summary>
    public AbstractGroupDTO()
        => this.Items = [];

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the <see cref="AbstractGroupDTO"/>
    /// class using the specified geometry primitive.
    /// </para>
    /// </summary>
    /// <param name="prim">
    /// <para>
    /// The primitive to use when initializing the data transfer object.
    /// </para>
    /// </param>
    public AbstractGroupDTO(AnyPrimitive prim)
        : base(prim)
        => this.Items = [];
}
