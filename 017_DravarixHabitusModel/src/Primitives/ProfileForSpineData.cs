using System;
using System.Collections.Generic;
using System.Text;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// An immutable class that provides access to the properties of a 2D closed
/// polygonal loop of which the orientation in 3D space is determined by the
/// local coordinate axes of the geometry instances that use it for its
/// profile along a certain designated spine (curve) and the (transformed)
/// spine itself.
/// </para>
/// </summary>
public class ProfileForSpineData
{
    /// <summary>
    /// <para>
    /// Gets the direction of the X axis local to the polygon's plane, i.e.
    /// projected in 3D space using its XY rotation about the intersection
    /// of the plane with the spine's coordinate axes' value at the point
    /// along the spine where this profile is used.
    /// </para>
    /// </summary>
    public Vector2D Axis { get; }

    /// <summary>
    /// <para>
    /// Gets the ordered collection of absolute coordinates of the vertices
    /// of this instance's polygonal loop.
    /// </para>
    /// </summary>
    public IList<PositionWithFilletDelta> Vertices { get; }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="ProfileForSpineData"/> class based on the specified
    /// direction of its local X-axis and the vertices of its loop.
    /// </para>
    /// </summary>
    /// <param name="axis">
    /// <para>
    /// The value of the <see cref="Axis"/> property that determines the
    /// direction of the X-axis local to this instance's plane, projected in
    /// the current frame of reference (when used in the spine geometry).
    /// </para>
    /// </param>
    /// <param name="vertices">
    /// <para>
    /// A collection of <see cref="PositionWithFilletDelta"/> instances that
    /// determines the absolute position of each vertex of this instance's
    /// 2D polygonal loop, along with a variation in its bending value.
    /// </para>
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// <para>
    /// Thrown when <paramref name="vertices"/> was a <see langword="null"/>
    /// reference.
    /// </para>
    /// </exception>
    public ProfileForSpineData(
        Vector2D axis,
        IList<PositionWithFilletDelta> vertices)
    {
        // Axis is a value type and needs no null check. A zero vector is accepted here and is
        // passed on unchanged to the painter.
        this.Axis = axis;
        // The list is stored by reference and is not copied. Changes the caller makes to the list
        // afterwards show through this instance.
        this.Vertices = vertices
            ?? throw new ArgumentNullException(nameof(vertices));
    }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="ProfileForSpineData"/> class based on the specified
    /// <see cref="RectangleForSpineData"/> instance.
    /// </para>
    /// <para>
    /// The resulting polygon contains the 4 corner vertices of the
    /// rectangle, each with the change of its position between the
    /// beginning and the end of the rectangle's extent along the spine.
    /// </para>
    /// </summary>
    /// <param name="rect">
    /// <para>
    /// The <see cref="RectangleForSpineData"/> instance on which to base
    /// this instance's geometry.
    /// </para>
    /// </param>
    public ProfileForSpineData(RectangleForSpineData rect)
    {
        // The profile is defined by the corners at the two ends of the rectangle's extent, at
        // relative Z 0 and 1.
        this.Axis = rect.Axis;
        var topLeft0 = rect.TopLeftAt(0);
        var topLeft1 = rect.TopLeftAt(1);
        var topRight0 = rect.TopRightAt(0);
        var topRight1 = rect.TopRightAt(1);
        var bottomLeft0 = rect.BottomLeftAt(0);
        var bottomLeft1 = rect.BottomLeftAt(1);
        var bottomRight0 = rect.BottomRightAt(0);
        var bottomRight1 = rect.BottomRightAt(1);

        // Corners are listed top right, top left, bottom left, bottom right, which walks the loop
        // in one fixed direction. Each corner carries the offset from its start position to its
        // end position, with zero fillet at both ends. For example, a corner at (1 1) that ends at
        // (2 1) gets the delta (1 0).
        this.Vertices =
        [
            new PositionWithFilletDelta(topRight0, 0, topRight1 - topRight0, 0),
            new PositionWithFilletDelta(topLeft0, 0, topLeft1 - topLeft0, 0),
            new PositionWithFilletDelta(bottomLeft0, 0, bottomLeft1 - bottomLeft0, 0),
            new PositionWithFilletDelta(bottomRight0, 0, bottomRight1 - bottomRight0, 0),
        ];
    }

    /// <summary>
    /// The outline of an annulus section: its outer arc from <see cref="AnnulusForSpineData.Axis"/> through
    /// <see cref="AnnulusForSpineData.Angle"/> degrees, then its inner arc back, each arc in steps of at most
    /// 10 degrees. Each vertex carries its change between the two ends of the extent along the spine.
    /// </summary>
    public ProfileForSpineData(AnnulusForSpineData annulus)
    {
        this.Axis = annulus.Axis;
        var steps = Math.Max(1, (int)Math.Ceiling(annulus.Angle / 10));
        var vertices = new List<PositionWithFilletDelta>();
        foreach (var relRadius in new[] { 1.0, 0.0 })
        {
            for (int i = 0; i <= steps; i++)
            {
                var angle = annulus.Angle * (relRadius == 1 ? i : steps - i) / steps;
                var start = annulus.StartCenter + annulus.CenterToPointAt(angle, relRadius, 0);
                var end = annulus.StartCenter + annulus.CenterChange + annulus.CenterToPointAt(angle, relRadius, 1);
                vertices.Add(new PositionWithFilletDelta(start, 0, end - start, 0));
            }
        }

        this.Vertices = vertices;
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
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.AppendLine("ProfileForSpineData {");
        sb.AppendLine($"  Axis = {this.Axis}");
        sb.AppendLine($"  Vertices = [");
        // Vertices are printed with their index, so a faulty vertex can be matched to its place in
        // the loop.
        for (int inx = 0; inx < this.Vertices.Count; inx++)
        {
            sb.AppendLine($"    [{inx}] = {this.Vertices[inx]}");
        }
        sb.AppendLine("  ]");
        sb.AppendLine("}");
        return sb.ToString();
    }
}
