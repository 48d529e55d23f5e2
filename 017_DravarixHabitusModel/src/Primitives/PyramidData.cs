using System;
using System.Text;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Geometry;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// Represents a pyramidal shape of which the lower front edge
/// is centered on the X-axis at the origin of the Cartesian
/// coordinate space local to the pyramid. It may have both
/// a non-zero height ("Z") and a different width at the top
/// from the bottom, in both directions. The top edge may
/// be offset toward the front end; up to half of its width.
/// </para>
/// </summary>
public class PyramidData
{
    /// <summary>
    /// <para>
    /// Gets the coordinates of the center of the pyramid's bottom.
    /// </para>
    /// </summary>
    public Point3D BottomCenter { get; }

    /// <summary>
    /// <para>
    /// Gets an orthogonal orientation of the vectors that determine
    /// cardinal directions local to the geometry described in this
    /// instance.
    /// </para>
    /// </summary>
    public Orientation Orientation { get; }

    /// <summary>
    /// <para>
    /// Gets the vector that determines the up direction. This is
    /// the same as the <see cref="Orientation.Z"/> property value.
    /// </para>
    /// </summary>
    public Vector3D Up => this.Orientation.Z;

    /// <summary>
    /// <para>
    /// Gets the vector that determines the orientation and directionality
    /// of the axis direction along which the <see cref="BottomBWidth"/>
    /// and <see cref="TopBWidth"/> extend outward relatively from the
    /// center of the <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public Vector3D BAxis => this.Orientation.X;

    /// <summary>
    /// <para>
    /// Gets the vector that determines the orientation and directionality
    /// of the axis direction along which the <see cref="BottomCWidth"/>
    /// and <see cref="TopCWidth"/> extend outward relatively from the
    /// center of the <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public Vector3D CAxis => this.Orientation.Y;

    /// <summary>
    /// <para>
    /// Gets the height of the pyramid, i.e. the distance to travel
    /// from the <see cref="BottomCenter"/> along the direction indicated
    /// by the <see cref="Up"/> vector to calculate the coordinates of
    /// the <see cref="TopCenter"/>.
    /// </para>
    /// </summary>
    public double Height { get; }

    /// <summary>
    /// <para>
    /// Gets the length of the bottom edge (just the front edge) of the
    /// pyramid along the direction indicated by the <see cref="BAxis"/>
    /// vector value, relative from the center of the
    /// <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public double BottomBWidth { get; }

    /// <summary>
    /// <para>
    /// Gets the length of the bottom edge (just the front edge) of the
    /// pyramid along the direction indicated by the <see cref="CAxis"/>
    /// vector value, relative from the center of the
    /// <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public double BottomCWidth { get; }

    /// <summary>
    /// <para>
    /// Gets the length of the top edge (just the front edge) of the
    /// pyramid along the direction indicated by the <see cref="BAxis"/>
    /// vector value, relative from the center of the
    /// <see cref="TopCenter"/>.
    /// </para>
    /// </summary>
    public double TopBWidth { get; }

    /// <summary>
    /// <para>
    /// Gets the length of the top edge (just the front edge) of the
    /// pyramid along the direction indicated by the <see cref="CAxis"/>
    /// vector value, relative from the center of the
    /// <see cref="TopCenter"/>.
    /// </para>
    /// </summary>
    public double TopCWidth { get; }

    /// <summary>
    /// <para>
    /// Gets the distance the center of the top edge is offset from the
    /// center of the <see cref="BottomCenter"/> edge. A positive value
    /// moves the top from the bottom "back", whereas a negative value
    /// moves it "over the front" toward the front of the pyramid. A
    /// pyramid with a top offset of half its top width will have
    /// hardly any width at the "front end".
    /// </para>
    /// </summary>
    public double TopBOffset { get; }

    /// <summary>
    /// <para>
    /// Gets the distance the center of the top edge is offset from the
    /// center of the <see cref="BottomCenter"/> edge. A positive value
    /// moves the top from the bottom to the right, whereas a negative
    /// value moves it to the left. A pyramid with a top offset of half
    /// its top width will have hardly any width at the "front end".
    /// </para>
    /// </summary>
    public double TopCOffset { get; }

    /// <summary>
    /// <para>
    /// Gets the point in 3D space that is the center of the top edge of
    /// the pyramid.
    /// </para>
    /// </summary>
    public Point3D TopCenter
        => this.BottomCenter
                .OffsetBy(this.Up, this.Height)
                .OffsetBy(this.BAxis, this.TopBOffset)
                .OffsetBy(this.CAxis, this.TopCOffset);

    /// <summary>
    /// <para>
    /// Gets a value that determines whether this profile defines an actual
    /// 3D shape.
    /// </para>
    /// </summary>
    public bool HasVolume
    {
        get
        {
            // A zero-length axis leaves the orientation degenerate, so no solid can be formed. X
            // and Y are tested with LengthSquared and Z with Length; both are zero in exactly the
            // same cases.
            if (this.Orientation.X.LengthSquared == 0
                || this.Orientation.Y.LengthSquared == 0
                || this.Orientation.Z.Length == 0)
            {
                return false;
            }
            // Height is already made non-negative by the constructor, so only an exact zero
            // reaches this branch.
            if (this.Height == 0)
            {
                return false;
            }
            // When the top and bottom widths along one axis are both zero, the shape collapses to
            // a flat face. A single zero width is allowed, because the shape then tapers to an
            // edge.
            if (this.TopBWidth == 0 && this.BottomBWidth == 0)
            {
                return false;
            }
            if (this.TopCWidth == 0 && this.BottomCWidth == 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the <see cref="PyramidData"/>
    /// class using the specified parameters.
    /// </para>
    /// </summary>
    /// <param name="bottomCenter">
    /// <para>
    /// The coordinates in 3D space of the center point of the rectangle that
    /// is at the bottom of the pyramid.
    /// </para>
    /// </param>
    /// <param name="up">
    /// <para>
    /// The vector in 3D space that determines the up direction and as such
    /// defines the height of the pyramid. The length of this vector is
    /// irrelevant and does not determine the height of the the pyramid.
    /// <see cref="Height"/>.
    /// </para>
    /// </param>
    /// <param name="bAxis">
    /// <para>
    /// The vector that determines the orientation and directionality of the
    /// axis for the width of the pyramid where it connects the top and bottom
    /// width. Magnitude is irrelevant: <see cref="BottomBWidth"/> and
    /// <see cref="TopBWidth"/>.
    /// </para>
    /// </param>
    /// <param name="cAxis">
    /// <para>
    /// The vector that determines the orientation and directionality of the
    /// axis for the width of the pyramid where it connects the top and bottom
    /// width. Magnitude is irrelevant: <see cref="BottomCWidth"/> and
    /// <see cref="TopCWidth"/>.
    /// </para>
    /// </param>
    /// <param name="height">
    /// <para>
    /// The value of the <see cref="Height"/> property. A negative value
    /// will cause the resulting instance to use the center of the top as
    /// its <see cref="BottomCenter"/> and the center of the bottom as its
    /// <see cref="TopCenter"/>. This implies that the top and bottom width
    /// values will be swapped (the top width becomes the bottom width and
    /// vice versa) as well.
    /// </para>
    /// </param>
    /// <param name="bottomBWidth">
    /// <para>
    /// The value of the <see cref="BottomBWidth"/> property. A negative
    /// value will be replaced by its equivalent positive value before
    /// assignment. This really defines a width, not an orientation of a
    /// vector.
    /// </para>
    /// </param>
    /// <param name="bottomCWidth">
    /// <para>
    /// The value of the <see cref="BottomCWidth"/> property. A negative
    /// value will be replaced by its equivalent positive value before
    /// assignment. This really defines a width, not an orientation of a
    /// vector.
    /// </para>
    /// </param>
    /// <param name="topBWidth">
    /// <para>
    /// The value of the <see cref="TopBWidth"/> property. A negative
    /// value will be replaced by its equivalent positive value before
    /// assignment. This really defines a width, not an orientation of a
    /// vector.
    /// </para>
    /// </param>
    /// <param name="topCWidth">
    /// <para>
    /// The value of the <see cref="TopCWidth"/> property. A negative
    /// value will be replaced by its equivalent positive value before
    /// assignment. This really defines a width, not an orientation of a
    /// vector.
    /// </para>
    /// </param>
    /// <param name="topBOffset">
    /// <para>
    /// The value of the <see cref="TopBOffset"/> property. A negative
    /// value will change the direction of the offset. However, if the
    /// offset is more than half of the <see cref="TopBWidth"/> value,
    /// then the shape actually becomes inverted: the "front" end of the
    /// shape will show the width of the side edge at its base radius.
    /// </para>
    /// </param>
    /// <param name="topCOffset">
    /// <para>
    /// The value of the <see cref="TopCOffset"/> property. A negative
    /// value will change the direction of the offset. However, if the
    /// offset is more than half of the <see cref="TopCWidth"/> value,
    /// then the shape actually becomes inverted: the "front" end of the
    /// shape will show the width of the side edge at its base radius.
    /// </para>
    /// </param>
    public PyramidData(
        Point3D bottomCenter,
        Vector3D up,
        Vector3D bAxis,
        Vector3D cAxis,
        double height,
        double bottomBWidth,
        double bottomCWidth,
        double topBWidth,
        double topCWidth,
        double topBOffset,
        double topCOffset)
    {
        // The order matters. Widths take their absolute value first, the orientation is derived
        // next, and only then may the sign of Height cause a flip that uses TopCenter.
        this.BottomCenter = bottomCenter;
        this.Height = height;
        this.BottomBWidth = Math.Abs(bottomBWidth);
        this.BottomCWidth = Math.Abs(bottomCWidth);
        this.TopBWidth = Math.Abs(topBWidth);
        this.TopCWidth = Math.Abs(topCWidth);
        this.TopBOffset = topBOffset;
        this.TopCOffset = topCOffset;
        // Up becomes Z, and bAxis is adjusted to be orthogonal to it to become X. Y is then
        // derived from these two, so cAxis is used only for its sign.
        this.Orientation = Orientation.FromZAndAdjustedX(up, bAxis);
        // If the derived Y points away from the given cAxis, the C offset is mirrored so the top
        // still moves in the caller's C direction. For example, with cAxis (0 -1 0) and derived Y
        // (0 1 0), an offset of 2 becomes -2.
        if (Vector3D.DotProduct(cAxis, this.Orientation.Y) < 0)
        {
            // The orientation does not really distinguish a difference
            // between [(0 1 0) along (1 0 0)], and [(0 1 0) opposite (1 0 0)]
            // The vector cross the other (i.e. Y) vector cares!
            this.TopCOffset = -this.TopCOffset;
        }
        // TopCenter is read while Height is still negative and the offsets still carry their
        // original signs. The old top therefore becomes the new bottom center.
        if (this.Height < 0)
        {
            // The shape measures downward in the up vector direction.
            // For consistenct, redefine it to a pyramid that has its
            // bottom at a point positive direction along the up vector
            this.BottomCenter = this.TopCenter;
            // Flipping makes the height positive. The offsets are negated so the new top lands on
            // the old bottom center, and the top and bottom widths are swapped. For example,
            // height -3, bottom width 4 and top width 2 become height 3, bottom width 2 and top
            // width 4.
            this.Height = -this.Height;
            this.TopBOffset = -this.TopBOffset;
            this.TopCOffset = -this.TopCOffset;
            var swap = this.TopBWidth;
            this.TopBWidth = this.BottomBWidth;
            this.BottomBWidth = swap;
            swap = this.TopCWidth;
            this.TopCWidth = this.BottomCWidth;
            this.BottomCWidth = swap;
        }
    }

    /// <summary>
    /// <para>
    /// Returns a <see cref="string"/> that represents this instance.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// A <see cref="string"/> that represents this instance.
    /// </para>
    /// </returns>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.AppendLine("PyramidData {");
        builder.AppendLine($"  BottomCenter = {this.BottomCenter}");
        builder.AppendLine($"  Orientation = {this.Orientation}");
        builder.AppendLine($"  Height = {this.Height}");
        builder.AppendLine($"  BottomBWidth = {this.BottomBWidth}");
        builder.AppendLine($"  BottomCWidth = {this.BottomCWidth}");
        builder.AppendLine($"  TopBWidth = {this.TopBWidth}");
        builder.AppendLine($"  TopCWidth = {this.TopCWidth}");
        builder.AppendLine($"  TopBOffset = {this.TopBOffset}");
        builder.AppendLine($"  TopCOffset = {this.TopCOffset}");
        builder.AppendLine("}");
        return builder.ToString();
    }
}
