using System;
using System.Text;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Evaluation;

namespace Dravarix.Habitus.Model.Primitives;

/// <summary>
/// <para>
/// Represents a pyramid of arbitrary height and width. Its top face
/// can have a non-zero surface (i.e. it may be square or rectanglar
/// and not just a triangle) and be hardly tilted, straight up from
/// the bottom. The top face represents a face that is orthogonally
/// positioned relatively to the pyramid, so it is not possible to
/// elicit an oblong pyramid where the top face is tilted toward the
/// width direction. However, it is possible to offset the center of
/// the top face both in the direction of the
/// <see cref="BAxis">B-axis</see> and the
/// <see cref="CAxis">C-axis</see>.
/// </para>
/// </summary>
public class Pyramid : AnyPrimitive
{
    /// <summary>
    /// <para>
    /// Gets the position in 3D space to use as the center of the
    /// rectangle that constitutes the bottom of the pyramid.
    /// </para>
    /// </summary>
    public DataField<Point3D> BottomCenter { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector expression that indicates the cardinal up
    /// direction that is local to the pyramid (and can be mapped
    /// to a semantic direction (up, north, etc.) in the target design).
    /// </para>
    /// <para>
    /// This also defines the direction along which the height of the
    /// pyramid extends; its magnitude does not determine the height.
    /// </para>
    /// </summary>
    public DataField<Vector3D> AAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector expression that determines the local cardinal
    /// direction along which the widths provided in the
    /// <see cref="BottomBWidth"/> and <see cref="TopBWidth"/> extend.
    /// Its orientation, relative to any convention applied to it by
    /// the geometry container transformation, is mapped onto a semantic
    /// direction (north, east, frontward, etc.) in the target design.
    /// </para>
    /// <para>
    /// It also determines the offset of the top center
    /// from the <see cref="BottomCenter"/> along this axis.
    /// </para>
    /// </summary>
    public DataField<Vector3D> BAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the vector expression that determines the local cardinal
    /// direction along which the widths provided in the
    /// <see cref="BottomCWidth"/> and <see cref="TopCWidth"/> extend.
    /// Its orientation, relative to any convention applied to it by
    /// the geometry container transformation, is mapped onto a semantic
    /// direction (north, east, frontward, etc.) in the target design.
    /// </para>
    /// <para>
    /// It also determines the offset of the top center
    /// from the <see cref="BottomCenter"/> along this axis.
    /// </para>
    /// </summary>
    public DataField<Vector3D> CAxis { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the height of the pyramid.
    /// </para>
    /// </summary>
    public DataField<double> Height { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the width of the bottom
    /// (front) edge of the pyramid along the <see cref="BAxis"/> axis.
    /// </para>
    /// </summary>
    public DataField<double> BottomBWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the width of the bottom
    /// (front) edge of the pyramid along the <see cref="CAxis"/> axis.
    /// </para>
    /// </summary>
    public DataField<double> BottomCWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the width of the upper
    /// (front) edge of the pyramid along the <see cref="BAxis"/> axis.
    /// </para>
    /// </summary>
    public DataField<double> TopBWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the width of the upper
    /// (front) edge of the pyramid along the <see cref="CAxis"/> axis.
    /// </para>
    /// </summary>
    public DataField<double> TopCWidth { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the distance that
    /// the top center is to move along the
    /// <see cref="BAxis"/> axis relative to the
    /// <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public DataField<double> TopBOffset { get; set; }

    /// <summary>
    /// <para>
    /// Gets the data field that determines the distance that
    /// the top center is to move along the
    /// <see cref="CAxis"/> axis relative to the
    /// <see cref="BottomCenter"/>.
    /// </para>
    /// </summary>
    public DataField<double> TopCOffset { get; set; }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the <see cref="Pyramid"/>
    /// class.
    /// </para>
    /// </summary>
    public Pyramid()
        : this(
            bottomCenter: DataFields.Const(new Point3D()),
            aAxis: DataFields.Const(new Vector3D()),
            bAxis: DataFields.Const(new Vector3D()),
            cAxis: DataFields.Const(new Vector3D()),
            height: DataFields.Const(0.0),
            bottomBWidth: DataFields.Const(0.0),
            bottomCWidth: DataFields.Const(0.0),
            topBWidth: DataFields.Const(0.0),
            topCWidth: DataFields.Const(0.0),
            topBOffset: DataFields.Const(0.0),
            topCOffset: DataFields.Const(0.0)
        )
    { }

    /// <summary>
    /// <para>
    /// Initializes a newly created instance of the <see cref="Pyramid"/>
    /// class.
    /// </para>
    /// </summary>
    /// <param name="bottomCenter">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing an
    /// <see cref="Expressions.Point3DExpression"/> that determines
    /// the center point in 3D space of the pyramid's bottom edge.
    /// </para>
    /// </param>
    /// <param name="aAxis">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing an
    /// <see cref="Expressions.Vector3DExpression"/> that determines
    /// the vector in 3D space that represents the local up-direction
    /// of the pyramid, i.e. the direction along which its height
    /// extends.
    /// </para>
    /// </param>
    /// <param name="bAxis">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing an
    /// <see cref="Expressions.Vector3DExpression"/> that determines
    /// the vector in 3D space that represents the local B-axis of
    /// the pyramid.
    /// </para>
    /// </param>
    /// <param name="cAxis">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing an
    /// <see cref="Expressions.Vector3DExpression"/> that determines
    /// the vector in 3D space that represents the local C-axis of
    /// the pyramid.
    /// </para>
    /// </param>
    /// <param name="height">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="Height"/> property.
    /// </para>
    /// </param>
    /// <param name="bottomBWidth">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="BottomBWidth"/> property.
    /// </para>
    /// </param>
    /// <param name="bottomCWidth">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="BottomCWidth"/> property.
    /// </para>
    /// </param>
    /// <param name="topBWidth">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="TopBWidth"/> property.
    /// </para>
    /// </param>
    /// <param name="topCWidth">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="TopCWidth"/> property.
    /// </para>
    /// </param>
    /// <param name="topBOffset">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="TopBOffset"/> property.
    /// </para>
    /// </param>
    /// <param name="topCOffset">
    /// <para>
    /// A <see cref="DataField{TValue}"/> instance containing a
    /// <see cref="Expressions.DoubleExpression"/> that determines the
    /// value of the <see cref="TopCOffset"/> property.
    /// </para>
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// <para>
    /// Thrown when any parameter was a <see langword="null"/>
    /// reference.
    /// </para>
    /// </exception>
    public Pyramid(
        DataField<Point3D> bottomCenter,
        DataField<Vector3D> aAxis,
        DataField<Vector3D> bAxis,
        DataField<Vector3D> cAxis,
        DataField<double> height,
        DataField<double> bottomBWidth,
        DataField<double> bottomCWidth,
        DataField<double> topBWidth,
        DataField<double> topCWidth,
        DataField<double> topBOffset,
        DataField<double> topCOffset)
    {
        // Every field is required. The parameterless constructor supplies zero constants instead,
        // and those give a pyramid with no volume.
        this.BottomCenter = bottomCenter
            ?? throw new ArgumentNullException(nameof(bottomCenter));
        this.AAxis = aAxis ?? throw new ArgumentNullException(nameof(aAxis));
        this.BAxis = bAxis ?? throw new ArgumentNullException(nameof(bAxis));
        this.CAxis = cAxis ?? throw new ArgumentNullException(nameof(cAxis));
        this.Height = height
            ?? throw new ArgumentNullException(nameof(height));
        this.BottomBWidth = bottomBWidth
            ?? throw new ArgumentNullException(nameof(bottomBWidth));
        this.BottomCWidth = bottomCWidth
            ?? throw new ArgumentNullException(nameof(bottomCWidth));
        this.TopBWidth = topBWidth
            ?? throw new ArgumentNullException(nameof(topBWidth));
        this.TopCWidth = topCWidth
            ?? throw new ArgumentNullException(nameof(topCWidth));
        this.TopBOffset = topBOffset
            ?? throw new ArgumentNullException(nameof(topBOffset));
        this.TopCOffset = topCOffset
            ?? throw new ArgumentNullException(nameof(topCOffset));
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
        sb.AppendLine("Pyramid {");
        sb.AppendLine($"  BottomCenter = {this.BottomCenter}");
        sb.AppendLine($"  AAxis = {this.AAxis}");
        sb.AppendLine($"  BAxis = {this.BAxis}");
        sb.AppendLine($"  CAxis = {this.CAxis}");
        sb.AppendLine($"  Height = {this.Height}");
        sb.AppendLine($"  BottomBWidth = {this.BottomBWidth}");
        sb.AppendLine($"  BottomCWidth = {this.BottomCWidth}");
        sb.AppendLine($"  TopBWidth = {this.TopBWidth}");
        sb.AppendLine($"  TopCWidth = {this.TopCWidth}");
        sb.AppendLine($"  TopBOffset = {this.TopBOffset}");
        sb.AppendLine($"  TopCOffset = {this.TopCOffset}");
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
        // The fields are evaluated in order, and && stops at the first one that fails. The later
        // out variables are then left unset, but the failure branch never reads them.
        if (this.BottomCenter.Evaluate(context, out Point3D bottomCenter)
            && this.AAxis.Evaluate(context, out Vector3D aAxis)
            && this.BAxis.Evaluate(context, out Vector3D bAxis)
            && this.CAxis.Evaluate(context, out Vector3D cAxis)
            && this.Height.Evaluate(context, out double height)
            && this.BottomBWidth.Evaluate(context, out double bottomBWidth)
            && this.BottomCWidth.Evaluate(context, out double bottomCWidth)
            && this.TopBWidth.Evaluate(context, out double topBWidth)
            && this.TopCWidth.Evaluate(context, out double topCWidth)
            && this.TopBOffset.Evaluate(context, out double topBOffset)
            && this.TopCOffset.Evaluate(context, out double topCOffset))
        {
            // Widths, negative heights and the direction of the C axis are all normalised inside
            // PyramidData, not here. The raw evaluated values are passed on unchanged.
            painter.AddPyramid(new PyramidData(
                bottomCenter: bottomCenter,
                up: aAxis,
                bAxis: bAxis,
                cAxis: cAxis,
                height: height,
                bottomBWidth: bottomBWidth,
                bottomCWidth: bottomCWidth,
                topBWidth: topBWidth,
                topCWidth: topCWidth,
                topBOffset: topBOffset,
                topCOffset: topCOffset
            ));
        }
        else
        {
            // One failure entry is logged for the whole pyramid, whichever field failed. Nothing
            // is added to the painter.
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
        => new PyramidDTO(this);
}
