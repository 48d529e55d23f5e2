using System.Text;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// An immutable class that provides access to the properties of a 2D
/// orthographic rectangle of which the orientation in 3D space,
/// as well as its center position and its size is transformed along
/// the local scaling and coordinate axes to the points and points and
/// main orientation vectors along a spine (curve).
/// </para>
/// </summary>
public partial class RectangleForSpineData
{
    /// <summary>
    /// <para>
    /// Gets the direction of the X axis local to the rectangle's plane, i.e.
    /// projected in 3D space using its XY rotation about the intersection
    /// of the plane with the spine's coordinate axes' value at the point
    /// along the spine where this rectangle is used.
    /// </para>
    /// </summary>
    public Vector2D Axis { get; }

    /// <summary>
    /// <para>
    /// Gets the location in the spine design fixed XY-plane of the center
    /// of this rectangle at the beginning of its extent along the spine
    /// along which it is constructed. It is the spine parameter value of
    /// the first delta and its corresponding absolute position. As such
    /// it may be affected by a different scaling factor along each of the
    /// three axis directions.
    /// </para>
    /// </summary>
    public Point2D StartCenter { get; }

    /// <summary>
    /// <para>
    /// Gets the size of this rectangle at the beginning of its extent along
    /// the spine along which it is constructed. It is the spine parameter
    /// value of the first delta and its corresponding absolute size. As such
    /// it may be affected by a different scaling factor along each of the
    /// three axis directions.
    /// </para>
    /// </summary>
    public Vector2D StartSize { get; }

    /// <summary>
    /// <para>
    /// Gets the direction and magnitude of the translation applied to the
    /// center of this rectangle. It is the value of a vector that represents
    /// the difference between the first and the last delta along its extent
    /// along the spine along which it is constructed. As such it may be
    /// affected by a different scaling factor along each of the three axis
    /// directions.
    /// </para>
    /// </summary>
    public Vector2D CenterChange { get; }

    /// <summary>
    /// <para>
    /// Gets the direction and magnitude of the change in the size
    /// (semantically its extent along two axis directions local to its
    /// plane) of this instance.
    /// </para>
    /// </summary>
    public Vector2D SizeChange { get; }

    /// <summary>
    /// <para>
    /// Gets the final size of this rectangle at the end of its extent along
    /// the spine along which it is constructed. It is the spine parameter
    /// value of the last delta and its corresponding absolute size. As such
    /// it may be affected by a different scaling factor along each of the
    /// three axis directions.
    /// </para>
    /// </summary>
    public Vector2D EndSize => this.StartSize + this.SizeChange;

    /// <summary>
    /// <para>
    /// Calculates the absolute position of the specified point, which
    /// lies on the plane of this instance, but which is given in a
    /// relative coordinate space (-1..+1).
    /// </para>
    /// </summary>
    /// <param name="relX">
    /// <para>
    /// The relative coordinate along the local X-axis.
    /// </para>
    /// <para>
    /// A value of <c>-1.0</c> indicates the 'West' or 'Left' along this
    /// instance's local X-axis; a value of <c>+1.0</c> indicates the
    /// 'East' or 'Right' side of the local X-axis.
    /// </para>
    /// </param>
    /// <param name="relY">
    /// <para>
    /// The relative coordinate along the local Y-axis.
    /// </para>
    /// <para>
    /// A value of <c>-1.0</c> indicates the 'South' or 'Down' along this
    /// instance's local Y-axis; a value of <c>+1.0</c> indicates the
    /// 'North' or 'Up' side of the local Y-axis.
    /// </para>
    /// </param>
    /// <param name="relZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> indicates the beginning of the extent of
    /// the spine; a value of <c>1.0</c> indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute position value.
    /// </para>
    /// </returns>
    public Point2D PointAt(double relX, double relY, double relZ)
    {
        // Center and size are both taken at the same relZ. Relative X and Y of ±1 reach the edges,
        // because each arm is half the size. For example, with size (4 2) and center (0 0), the
        // point (1 1) is (2 1).
        var center = this.CenterAt(relZ);
        var xyArm = 0.5 * this.SizeAt(relZ);
        return new Point2D(
            center.X + (relX * xyArm.X),
            center.Y + (relY * xyArm.Y)
        );
    }

    /// <summary>
    /// <para>
    /// Calculates the absolute position of the top left corner of this instance.
    /// </para>
    /// </summary>
    /// <param name="relativeZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> indicates the beginning of the extent of
    /// the spine; a value of <c>1.0</c> indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute position value.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// No care is taken to see if the value given in <paramref name="relativeZ"/>
    /// is less than <c>0.0</c> or greater than <c>1.0</c>. Calculated results
    /// outside the limits of the extent of the spine are taken from the
    /// data at the appropriate and nearest extent limit.
    /// </para>
    /// </remarks>
    public Point2D TopLeftAt(double relativeZ)
        => this.PointAt(relZ: relativeZ, relX: -1, relY: 1);

    /// <summary>
    /// <para>
    /// Calculates the absolute position of the top right corner of this instance.
    /// </para>
    /// </summary>
    /// <param name="relativeZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> indicates the beginning of the extent of
    /// the spine; a value of <c>1.0</c> indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute position value.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// No care is taken to see if the value given in <paramref name="relativeZ"/>
    /// is less than <c>0.0</c> or greater than <c>1.0</c>. Calculated results
    /// outside the limits of the extent of the spine are taken from the
    /// data at the appropriate and nearest extent limit.
    /// </para>
    /// </remarks>
    public Point2D TopRightAt(double relativeZ)
        => this.PointAt(relZ: relativeZ, relX: 1, relY: 1);

    /// <summary>
    /// <para>
    /// Calculates the absolute position of the bottom left corner of this instance.
    /// </para>
    /// </summary>
    /// <param name="relativeZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> indicates the beginning of the extent of
    /// the spine; a value of <c>1.0</c> indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute position value.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// No care is taken to see if the value given in <paramref name="relativeZ"/>
    /// is less than <c>0.0</c> or greater than <c>1.0</c>. Calculated results
    /// outside the limits of the extent of the spine are taken from the
    /// data at the appropriate and nearest extent limit.
    /// </para>
    /// </remarks>
    public Point2D BottomLeftAt(double relativeZ)
        => this.PointAt(relZ: relativeZ, relX: -1, relY: -1);

    /// <summary>
    /// <para>
    /// Calculates the absolute position of the bottom right corner of this instance.
    /// </para>
    /// </summary>
    /// <param name="relativeZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> indicates the beginning of the extent of
    /// the spine; a value of <c>1.0</c> indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute position value.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// No care is taken to see if the value given in <paramref name="relativeZ"/>
    /// is less than <c>0.0</c> or greater than <c>1.0</c>. Calculated results
    /// outside the limits of the extent of the spine are taken from the
    /// data at the appropriate and nearest extent limit.
    /// </para>
    /// </remarks>
    public Point2D BottomRightAt(double relativeZ)
        => this.PointAt(relZ: relativeZ, relX: 1, relY: -1);

    /// <summary>
    /// The center at <paramref name="relativeZ"/>, clamped to the range 0..1 and interpolated like
    /// <see cref="SizeAt"/>.
    /// </summary>
    public Point2D CenterAt(double relativeZ)
    {
        if (relativeZ <= 0)
        {
            return this.StartCenter;
        }
        else if (relativeZ < 1)
        {
            return this.StartCenter + (relativeZ * this.CenterChange);
        }
        else
        {
            return this.StartCenter + this.CenterChange;
        }
    }

    /// <summary>
    /// <para>
    /// Calculates the absolute size at the specified point in the
    /// relative extent of the spine, that lies on the plane of this instance.
    /// </para>
    /// </summary>
    /// <param name="relativeZ">
    /// <para>
    /// The relative coordinate along the local Z-axis that represents the
    /// extent of the spine along which this instance resides.
    /// </para>
    /// <para>
    /// A value of <c>0.0</c> or less indicates the beginning of the extent
    /// of the spine; a value of <c>1.0</c> or more indicates the end of it.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The calculated absolute size along the spine.
    /// </para>
    /// </returns>
    public Vector2D SizeAt(double relativeZ)
    {
        // relativeZ is clamped to the range 0..1. Values outside it return the start size or the
        // end size instead of extrapolating past either end.
        if (relativeZ <= 0)
        {
            return this.StartSize;
        } 
        else if (relativeZ < 1)
        {
            // This interpolates linearly between the start and end sizes. For example, a start
            // size of (2 2), a change of (2 0) and relativeZ 0.5 give (3 2).
            return this.StartSize + (relativeZ * this.SizeChange);
        }
        else
        {
            return this.EndSize;
        }
    }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the
    /// <see cref="RectangleForSpineData"/> class based on the specified
    /// semantic description.
    /// </para>
    /// </summary>
    /// <param name="axis">
    /// <para>
    /// The value of the <see cref="Axis"/> property that determines the
    /// direction of the X-axis local to this instance's plane, projected in
    /// the current frame of reference (when used in the spine geometry).
    /// </para>
    /// </param>
    /// <param name="x">
    /// <para>
    /// The value of the X-coordinate of the <see cref="StartCenter"/> property.
    /// </para>
    /// </param>
    /// <param name="y">
    /// <para>
    /// The value of the Y-coordinate of the <see cref="StartCenter"/> property.
    /// </para>
    /// </param>
    /// <param name="width">
    /// <para>
    /// The value of the X-coordinate of the <see cref="StartSize"/> property.
    /// </para>
    /// </param>
    /// <param name="height">
    /// <para>
    /// The value of the Y-coordinate of the <see cref="StartSize"/> property.
    /// </para>
    /// </param>
    /// <param name="dx">
    /// <para>
    /// The value of the X-coordinate of the <see cref="CenterChange"/> property.
    /// </para>
    /// </param>
    /// <param name="dy">
    /// <para>
    /// The value of the Y-coordinate of the <see cref="CenterChange"/> property.
    /// </para>
    /// </param>
    /// <param name="deltaWidth">
    /// <para>
    /// The value of the X-coordinate of the <see cref="SizeChange"/> property.
    /// </para>
    /// </param>
    /// <param name="deltaHeight">
    /// <para>
    /// The value of the Y-coordinate of the <see cref="SizeChange"/> property.
    /// </para>
    /// </param>
    public RectangleForSpineData(
        Vector2D axis,
        double x,
        double y,
        double width,
        double height,
        double dx,
        double dy,
        double deltaWidth,
        double deltaHeight)
    {
        // The values are stored as given, with no check for sign or zero. A negative width
        // therefore mirrors the corners in PointAt.
        this.Axis = axis;
        this.StartCenter = new Point2D(x, y);
        this.StartSize = new Vector2D(width, height);
        // The end center is StartCenter plus CenterChange, and the end size is StartSize plus
        // SizeChange. This matches the EndSize property.
        this.CenterChange = new Vector2D(dx, dy);
        this.SizeChange = new Vector2D(deltaWidth, deltaHeight);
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
        sb.AppendLine("RectangleForSpineData {");
        sb.AppendLine($"  Axis = {this.Axis}");
        sb.AppendLine($"  StartCenter = {this.StartCenter}");
        sb.AppendLine($"  StartSize = {this.StartSize}");
        sb.AppendLine($"  CenterChange = {this.CenterChange}");
        sb.AppendLine($"  SizeChange = {this.SizeChange}");
        sb.AppendLine("}");
        return sb.ToString();
    }
}
