using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System;
using System.Linq;
using System.Text;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// Evaluated, plain-number form of an annulus sector that changes linearly from its start to
    /// its end along the spine.
    /// </summary>
    public class AnnulusForSpineData
    {
        /// <summary>
        /// A 2D vector that indicates the reference direction of this annulus section that is outside the inner
        /// rectangle. Also, the axis indicates the angle with which this annulus section is placed around the
        /// respective spine markers.
        /// </summary>
        public Vector2D Axis { get; }

        public Point2D StartCenter { get; }
        public double StartWidth { get; }
        public double StartOuterRadius { get; }
        /// <summary>
        /// Derived from outer radius and width, so a width larger than the outer radius gives a
        /// negative inner radius.
        /// </summary>
        public double StartInnerRadius => StartOuterRadius - StartWidth;
        public double Angle { get; }

        /// <summary>
        /// A 2D vector pointing from the start position to the end position regarding the definitions of X and Z
        /// coordinates in the MBS model.
        /// </summary>
        public Vector2D CenterChange { get; }
        public double WidthChange { get; }
        public double OuterRadiusChange { get; }

        public double EndWidth => StartWidth + WidthChange;
        public double EndOuterRadius => StartOuterRadius + OuterRadiusChange;
        public double EndInnerRadius => EndOuterRadius - EndWidth;

        /// <summary>
        /// relativeZ is clamped to [0, 1]; with StartWidth 2 and WidthChange 1, relativeZ 0.5 gives
        /// 2.5 and any value at or above 1 gives 3.
        /// </summary>
        public double WidthAt(double relativeZ)
        {
            if (relativeZ <= 0) return StartWidth;
            else if (relativeZ < 1) return StartWidth + relativeZ * WidthChange;
            else return EndWidth;
        }

        /// <summary>
        /// Clamped and interpolated like WidthAt; e.g. StartOuterRadius 10, OuterRadiusChange -4,
        /// relativeZ 0.25 gives 9.
        /// </summary>
        public double OuterRadiusAt(double relativeZ)
        {
            if (relativeZ <= 0) return StartOuterRadius;
            else if (relativeZ < 1) return StartOuterRadius + relativeZ * OuterRadiusChange;
            else return EndOuterRadius;
        }

        public double InnerRadiusAt(double relativeZ)
        {
            return OuterRadiusAt(relativeZ) - WidthAt(relativeZ);
        }

        /// <summary>
        /// Calculates the position (relative to the center of the annulus section center)
        /// at a given horizontal angle <paramref name="angle"/> (in degrees) relative to the reference vector <see cref="Axis"/>,
        /// at a given relative radius <paramref name="relRadius"/> (where 0 is the inner and 1 is the outer radius),
        /// at a given elevation relative to the center line of the spine <paramref name="relZ"/>.
        /// </summary>
        /// <param name="angle">In degrees; positive values indicate clockwise rotation in an XZ view of the scene.</param>
        public Vector2D CenterToPointAt(double angle, double relRadius, double relZ)
        {
            double outerRadius = OuterRadiusAt(relZ);
            double width = WidthAt(relZ);
            // relRadius 1 gives the outer radius and 0 the inner radius (outer - width); values
            // outside [0, 1] extrapolate past the ring.
            return (outerRadius + (relRadius - 1) * width) * AxisAtAngle(angle);
        }

        public Vector2D AxisAtAngle(double angle)
        {
            // Angle of Axis from the X axis, in radians, so AxisAtAngle(0) points along Axis with
            // unit length whatever the length of Axis.
            double aa = Math.Atan2(Axis.Y, Axis.X);
            // The angle is added to the axis angle, so a positive angle turns counter-clockwise in
            // this 2D frame; e.g. Axis (1, 0) and angle 90 gives (0, 1).
            double x = Math.Cos(angle * Math.PI / 180 + aa), y = Math.Sin(angle * Math.PI / 180 + aa);
            return new Vector2D(x, y);
        }

        /// <summary>
        /// Constructs a new parameter object of this type.
        /// </summary>
        /// <param name="axis">A Vector in model space on the XZ plane.</param>
        /// <param name="x">The center of this annulus section at its start.</param>
        /// <param name="y">The center of this annulus section at its start.</param>
        /// <param name="width">The width of this annulus section at its start.</param>
        /// <param name="outerRadius">The outer radius of this annulus section at its start.</param>
        /// <param name="angle">The angle of this annulus section in degrees.</param>
        /// <param name="dx">Together with <paramref name="dy"/>, a 2D vector pointing from the start position to the end position regarding the definitions of X and Z
        /// coordinates in the MBS model.</param>
        public AnnulusForSpineData(
            Vector2D axis,
            double x, double y,
            double width,
            double outerRadius,
            double angle,
            double dx, double dy,
            double deltaWidth,
            double deltaOuterRadius)
        {
            Axis = axis;
            StartCenter = new Point2D(x, y);
            StartWidth = width;
            StartOuterRadius = outerRadius;
            Angle = angle;
            CenterChange = new Vector2D(dx, dy);
            WidthChange = deltaWidth;
            OuterRadiusChange = deltaOuterRadius;
            // A negative sweep is normalised: the axis is turned to the far edge and the angle
            // made positive, so Angle is never negative afterwards. An axis of length zero makes
            // Atan2 return 0, so the reference then becomes (1, 0).
            if (angle < 0)
            {
                Axis = AxisAtAngle(angle);
                Angle = -angle;
            }
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("AnnulusForSpineData {");
            s.AppendLine("  Axis = " + Axis.ToString());
            s.AppendLine("  StartCenter = " + StartCenter.ToString());
            s.AppendLine("  StartWidth = " + StartWidth.ToString());
            s.AppendLine("  StartOuterRadius = " + StartOuterRadius.ToString());
            s.AppendLine("  Angle = " + Angle.ToString());
            s.AppendLine("  CenterChange = " + CenterChange.ToString());
            s.AppendLine("  WidthChange = " + WidthChange.ToString());
            s.AppendLine("  OuterRadiusChange = " + OuterRadiusChange.ToString());
            s.AppendLine("}");
            return s.ToString();
        }
    }

    /// <summary>
    /// XML form of AnnulusForSpine; every parameter is stored as expression text, not as an
    /// evaluated number.
    /// </summary>
    [XmlType("annulus-for-spine")]
    public class AnnulusForSpineDTO : AnyPrimitiveDTO
    {
        /// <summary>
        /// A 2D vector that indicates the reference direction of this annulus section that is outside the inner
        /// rectangle. Also, the axis indicates the angle with which this annulus section is placed around the
        /// respective spine markers.
        /// </summary>
        [XmlAttribute("axis")]
        public string Axis { get; set; }

        [XmlAttribute("x")]
        public string X { get; set; }

        [XmlAttribute("y")]
        public string Y { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }

        [XmlAttribute("radius")]
        public string OuterRadius { get; set; }

        [XmlAttribute("angle")]
        public string Angle { get; set; }

        /// <summary>
        /// The "0" default means the attribute is left out when the value is "0", so the
        /// constructor must set the same "0" for reading files that omit it.
        /// </summary>
        [XmlAttribute("dx")]
        [System.ComponentModel.DefaultValue("0")]
        public string DX { get; set; }

        [XmlAttribute("dy")]
        [System.ComponentModel.DefaultValue("0")]
        public string DY { get; set; }

        [XmlAttribute("delta-width")]
        [System.ComponentModel.DefaultValue("0")]
        public string DeltaWidth { get; set; }

        [XmlAttribute("delta-radius")]
        [System.ComponentModel.DefaultValue("0")]
        public string DeltaOuterRadius { get; set; }

        /// <summary>
        /// Constructs a DTO that can be serialized.
        /// </summary>
        public AnnulusForSpineDTO()
        {
            // Matches the DefaultValue attributes, so omitted optional attributes read back as the
            // constant 0.
            DX = "0";
            DY = "0";
            DeltaWidth = "0";
            DeltaOuterRadius = "0";
        }

        internal AnnulusForSpineDTO(AnnulusForSpine annulus)
            : base(annulus)
        {
            // Every DataField must be non-null with an Expression here, or this throws.
            Axis = annulus.Axis.Expression.ToString();
            X = annulus.X.Expression.ToString();
            Y = annulus.Y.Expression.ToString();
            Width = annulus.Width.Expression.ToString();
            OuterRadius = annulus.OuterRadius.Expression.ToString();
            Angle = annulus.Angle.Expression.ToString();
            DX = annulus.DX.Expression.ToString();
            DY = annulus.DY.Expression.ToString();
            DeltaWidth = annulus.DeltaWidth.Expression.ToString();
            DeltaOuterRadius = annulus.DeltaOuterRadius.Expression.ToString();
        }

        protected override AnyPrimitive ToPrimitiveInternal()
        {
            // A missing required attribute leaves its string null and that null goes to
            // ExpressionParser.Parse; only the four optional ones have defaults.
            return new AnnulusForSpine()
            {
                Axis = new DataField<Vector3D>(ExpressionParser.Parse(Axis)),
                X = new DataField<double>(ExpressionParser.Parse(X)),
                Y = new DataField<double>(ExpressionParser.Parse(Y)),
                Width = new DataField<double>(ExpressionParser.Parse(Width)),
                OuterRadius = new DataField<double>(ExpressionParser.Parse(OuterRadius)),
                Angle = new DataField<double>(ExpressionParser.Parse(Angle)),
                DX = new DataField<double>(ExpressionParser.Parse(DX)),
                DY = new DataField<double>(ExpressionParser.Parse(DY)),
                DeltaWidth = new DataField<double>(ExpressionParser.Parse(DeltaWidth)),
                DeltaOuterRadius = new DataField<double>(ExpressionParser.Parse(DeltaOuterRadius))
            };
        }
    }

    /// <summary>
    /// A geometric primitive that represents a segment of a circular annulus sector with adjustable cross-section.
    /// Annulus refers to a region that has the basic from of a ring. Circular annulus means that the center point of that ring
    /// is situated exactly above the reference point of the annulus, so that an imaginary axis running through the
    /// center point above would stand on the reference point. Annulus sector refers to a region of an annulus
    /// the outer angle of which is inferior to 360 degrees.
    /// This primitive allows the simultaneous variation of angle and radii over a given length.
    /// </summary>
    public class AnnulusForSpine : AnyPrimitive
    {
        public DataField<Vector3D> Axis { get; set; }

        public DataField<double> X { get; set; }

        public DataField<double> Y { get; set; }

        public DataField<double> Width { get; set; }

        public DataField<double> OuterRadius { get; set; }

        public DataField<double> Angle { get; set; }

        public DataField<double> DX { get; set; }

        public DataField<double> DY { get; set; }

        public DataField<double> DeltaWidth { get; set; }

        public DataField<double> DeltaOuterRadius { get; set; }

        /// <summary>
        /// Every parameter starts as a constant zero, so a new instance has no volume until its
        /// fields are set.
        /// </summary>
        public AnnulusForSpine() : this
            (
                DataFields.Const(default(Vector3D)),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d),
                DataFields.Const(0d)
            )
        { }

        public AnnulusForSpine(
            DataField<Vector3D> axis,
            DataField<double> x,
            DataField<double> y,
            DataField<double> width,
            DataField<double> outerRadius,
            DataField<double> angle,
            DataField<double> dx,
            DataField<double> dy,
            DataField<double> deltaWidth,
            DataField<double> deltaOuterRadius)
        {
            Axis = axis;
            X = x;
            Y = y;
            Width = width;
            OuterRadius = outerRadius;
            Angle = angle;
            DX = dx;
            DY = dy;
            DeltaWidth = deltaWidth;
            DeltaOuterRadius = deltaOuterRadius;
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("AnnulusForSpine {");
            s.AppendLine("  Axis = " + Axis?.ToString());
            s.AppendLine("  X = " + X?.ToString());
            s.AppendLine("  Y = " + Y?.ToString());
            s.AppendLine("  Width = " + Width?.ToString());
            s.AppendLine("  OuterRadius = " + OuterRadius?.ToString());
            s.AppendLine("  Angle = " + Angle?.ToString());
            s.AppendLine("  DX = " + DX?.ToString());
            s.AppendLine("  DY = " + DY?.ToString());
            s.AppendLine("  DeltaWidth = " + DeltaWidth?.ToString());
            s.AppendLine("  DeltaOuterRadius = " + DeltaOuterRadius?.ToString());
            s.AppendLine("}");
            return s.ToString();
        }

        /// <summary>
        /// Evaluation stops at the first field that fails, and then nothing is painted and the
        /// failure is logged instead.
        /// </summary>
        protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            Spine spine = context.DesignSpine;
            if (Axis.Evaluate(context, out Vector3D axisV)
                && X.Evaluate(context, out double x)
                && Y.Evaluate(context, out double y)
                && Width.Evaluate(context, out double width)
                && OuterRadius.Evaluate(context, out double outerRadius)
                && Angle.Evaluate(context, out double angle)
                && DX.Evaluate(context, out double dx)
                && DY.Evaluate(context, out double dy)
                && DeltaWidth.Evaluate(context, out double deltaWidth)
                && DeltaOuterRadius.Evaluate(context, out double deltaOuterRadius))
            {
                // Only the first two coordinates of Axis are passed on (ProjectXY), so any third
                // component has no effect.
                painter.AddAnnulusAlongSpine(spine,
                    new AnnulusForSpineData(axisV.ProjectXY(), x, y,
                    width, outerRadius, angle, dx, dy, deltaWidth, deltaOuterRadius));
            }
            else
            {
                painter.LogEvaluationFailure(this);
            }
        }

        public override AnyPrimitiveDTO ToDataTransferObject()
        {
            return new AnnulusForSpineDTO(this);
        }
    }
}
