using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// A class that represents a polygonal shape (consisting of four of more
/// vertices) that resides in its own plane, facing the direction of
/// its axis vector value at the point along its main spine.
/// </para>
/// </summary>
public class ProfileForSpine : AnyPrimitive
{
    /// <summary>
    /// <para>
    /// Gets or sets the vector expression that determines the direction
    /// of the X-axis, local to the polygon's plane when projected in 3D
    /// space in the XY-plane of the frame of reference where the
    /// main spine's (design) coordinate axes rotation are expressed.
    /// </para>
    /// </summary>
    public DataField<Vector3D> Axis { get; set; }

    /// <summary>
    /// <para>
    /// Gets or sets the ordered collection of loop vertices that each
    /// describe a boundary vertex of this profile's 2D polygonal loop.
    /// </para>
    /// </summary>
    public IList<LoopVertex> Vertices { get; set; }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="ProfileForSpine"/> class.
    /// </para>
    /// </summary>
    public ProfileForSpine()
        : this(DataFields.Const(new Vector3D()), new List<LoopVertex>())
    { }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="ProfileForSpine"/> class.
    /// </para>
    /// </summary>
    /// <param name="axis">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing an
    /// <see cref="Expressions.Vector3DExpression"/> that determines
    /// the vector (direction) in 3D space of the X-axis local to the
    /// profile's plane when projected onto the design's XY-plane.
    /// </para>
    /// </param>
    /// <param name="vertices">
    /// <para>
    /// A collection of <see cref="LoopVertex"/> instances that together
    /// determine the vertices of this profile's polygonal loop.
    /// </para>
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// <para>
    /// Thrown when <paramref name="vertices"/> was a <see langword="null"/>
    /// reference.
    /// </para>
    /// </exception>
    public ProfileForSpine(DataField<Vector3D> axis, IList<LoopVertex> vertices)
    {
        // The axis field is stored without a null check, unlike the vertices. A null axis only
        // surfaces later, when PaintInternal evaluates it.
        this.Axis = axis;
        // The list is kept by reference. The default constructor supplies an empty list, which
        // gives a profile with no vertices.
        this.Vertices = vertices ?? throw new ArgumentNullException(nameof(vertices));
    }

    /// <summary>
    /// <para>
    /// Gets a textual representation of this instance.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// A string that reflects the contents of the properties of this
    /// instance.
    /// </para>
    /// </returns>
    public override string? ToString()
    {
        var sb = new StringBuilder();
        sb.AppendLine("ProfileForSpine {");
        sb.AppendLine($"  Axis = {this.Axis}");
        sb.AppendLine($"  Vertices = [");
        for (int inx = 0; inx < this.Vertices.Count; inx++)
        {
            sb.AppendLine($"    [{inx}] = {this.Vertices[inx]}");
        }
        sb.AppendLine("  ]");
        sb.AppendLine("}");
        return sb.ToString();
    }

    /// <summary>
    /// <para>
    /// Evaluates this primitive in the specified evaluation context
    /// and adds it to the specified painter instance.
    /// </para>
    /// </summary>
    /// <param name="context">
    /// <para>
    /// The <see cref="IEvaluationContext"/> instance that can provide
    /// the information that was derived from the geometry model to
    /// use during the evaluation of any of the expressions used in
    /// the data fields that are used in the properties of the
    /// instance of this type.
    /// </para>
    /// </param>
    /// <param name="painter">
    /// <para>
    /// The <see cref="IPainter3D"/> implementation instance that
    /// receives the data produced while evaluating the geometry primitive
    /// so that it can in its turn be used to include the corresponding 3D
    /// shape in its own output.
    /// </para>
    /// </param>
    protected override void PaintInternal(
        IEvaluationContext context,
        IPainter3D painter)
    {
        // The spine is read before any evaluation, so the same spine is handed to the painter
        // together with the finished profile.
        var spine = context.DesignSpine;
        // If the axis cannot be evaluated, no vertex is evaluated and one failure is logged for
        // the whole primitive.
        if (this.Axis.Evaluate(context, out Vector3D axis))
        {
            // The list is presized to the vertex count because every vertex must succeed before
            // the profile is used.
            var vertices = new List<PositionWithFilletDelta>(this.Vertices.Count);
            foreach (var vertex in this.Vertices)
            {
                if (vertex.Evaluate(context, out PositionWithFilletDelta position))
                {
                    vertices.Add(position);
                }
                else
                {
                    // A single failing vertex discards the whole profile. Nothing reaches the
                    // painter, so a partial loop is never drawn.
                    painter.LogEvaluationFailure(this);
                    return;
                }
            }
            // Only the XY part of the evaluated 3D axis is kept, because the profile lies in the
            // spine's local plane.
            var profile = new ProfileForSpineData(
                axis: axis.ProjectXY(),
                vertices: vertices
            );
            painter.AddProfileAlongSpine(spine, profile);
        }
        else
        {
            painter.LogEvaluationFailure(this);
        }
    }

    /// <summary>
    /// <para>
    /// Converts this instance to its corresponding data transfer type
    /// instance to be serialized or sent across <see cref="AppDomain"/>
    /// boundaries.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// An <see cref="AnyPrimitiveDTO"/> instance that represents the
    /// data in this instance if transformed to its DTO equivalent.
    /// </para>
    /// </returns>
    public override AnyPrimitiveDTO ToDataTransferObject()
        => new ProfileForSpineDTO(this);
}
