/*
 * RectangularTorus is a primitive that defines a rectangular-section torus through two direction
 * vectors, two positions, a height and a diameter, each held as an expression. RectangularTorusDTO
 * carries the same six values as XML attribute text and converts back and forth with the
 * primitive. At paint time every expression is evaluated, and the raw results go into
 * RectangularTorusData. That class makes height and diameter non-negative and derives an Arc from
 * the two directions and positions before the painter receives it. If any expression fails to
 * evaluate, the painter only logs a failure.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;

using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System;
using System.Text;
using System.Xml.Serialization;

using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// RectangularTorusData is immutable evaluated geometry. All of its values are fixed in the
    /// constructor, including the derived Arc.
    /// </summary>
    public class RectangularTorusData
    {
        public Vector3D ADirection { get; }
        public Vector3D BDirection { get; }
        public Point3D APosition { get; }
        public Point3D BPosition { get; }
        public double Height { get; }
        public double Diameter { get; }
        public Arc Arc { get; }

        /// <summary>
        /// HasVolume requires an Arc to exist, a positive Height and Diameter, and a nonzero arc
        /// angle. For example, height 0 or an Arc with AngleRadians 0 yields false.
        /// </summary>
        public bool HasVolume => Arc != null && Height > 0 && Diameter > 0 && Arc.AngleRadians != 0;

        public RectangularTorusData(Vector3D aDirection, Vector3D bDirection, Point3D aPosition, Point3D bPosition, double height, double diameter)
        {
            this.ADirection = aDirection;
            this.BDirection = bDirection;
            this.APosition = aPosition;
            this.BPosition = bPosition;
            // Both sizes are stored as absolute values. Height -2 and diameter -5 become 2 and 5,
            // so a negative input never makes HasVolume false; only zero does.
            this.Height = Math.Abs(height);
            this.Diameter = Math.Abs(diameter);
            // The Arc is computed once, from the direction and position at each end. HasVolume
            // treats a null Arc as having no volume.
            this.Arc = Arc.TryFromTangents(aDirection, bDirection, aPosition, bPosition);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("RectangularTorusData {");
            sb.AppendLine($"  ADirection = {this.ADirection}");
            sb.AppendLine($"  BDirection = {this.BDirection}");
            sb.AppendLine($"  APosition = {this.APosition}");
            sb.AppendLine($"  BPosition = {this.BPosition}");
            sb.AppendLine($"  Height = {this.Height}");
            sb.AppendLine($"  Diameter = {this.Diameter}");
            sb.AppendLine($"  Arc = {this.Arc}");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Unlike RectangleForSpineDTO, this DTO declares no default values, so any omitted attribute
    /// remains null when it is read.
    /// </summary>
    [XmlType("rectangular-torus")]
    public class RectangularTorusDTO : AnyPrimitiveDTO
    {
        [XmlAttribute("adir")]
        public string ADirection { get; set; }

        [XmlAttribute("bdir")]
        public string BDirection { get; set; }

        [XmlAttribute("apos")]
        public string APosition { get; set; }

        [XmlAttribute("bpos")]
        public string BPosition { get; set; }

        [XmlAttribute("height")]
        public string Height { get; set; }

        [XmlAttribute("diam")]
        public string Diameter { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the DTO before it fills
        /// in the attributes.
        /// </summary>
        public RectangularTorusDTO()
        {
        }

        /// <summary>
        /// Each of the six DataField expressions is written out as text, matching the six
        /// attributes that ToPrimitiveInternal parses.
        /// </summary>
        internal RectangularTorusDTO(RectangularTorus torus)
            : base(torus)
        {
            this.ADirection = torus.ADirection.Expression.ToString();
            this.BDirection = torus.BDirection.Expression.ToString();
            this.APosition = torus.APosition.Expression.ToString();
            this.BPosition = torus.BPosition.Expression.ToString();
            this.Height = torus.Height.Expression.ToString();
            this.Diameter = torus.Diameter.Expression.ToString();
        }

        /// <summary>
        /// Each attribute string is parsed into its typed DataField. Directions become Vector3D,
        /// positions become Point3D and sizes become double.
        /// </summary>
        protected override AnyPrimitive ToPrimitiveInternal() => new RectangularTorus
        {
            ADirection = new DataField<Vector3D>(ExpressionParser.Parse(this.ADirection)),
            BDirection = new DataField<Vector3D>(ExpressionParser.Parse(this.BDirection)),
            APosition = new DataField<Point3D>(ExpressionParser.Parse(this.APosition)),
            BPosition = new DataField<Point3D>(ExpressionParser.Parse(this.BPosition)),
            Height = new DataField<double>(ExpressionParser.Parse(this.Height)),
            Diameter = new DataField<double>(ExpressionParser.Parse(this.Diameter))
        };
    }

    public class RectangularTorus : AnyPrimitive
    {
        public DataField<Vector3D> ADirection { get; set; }

        public DataField<Vector3D> BDirection { get; set; }

        public DataField<Point3D> APosition { get; set; }

        public DataField<Point3D> BPosition { get; set; }

        public DataField<double> Height { get; set; }

        public DataField<double> Diameter { get; set; }

        /// <summary>
        /// The default is built from constants: a zero vector for both directions, the origin for
        /// both positions, and 0 for height and diameter. This passes the null checks in the full
        /// constructor.
        /// </summary>
        public RectangularTorus()
            : this(DataFields.Const<Vector3D>(default), DataFields.Const<Vector3D>(default), DataFields.Const<Point3D>(default), DataFields.Const<Point3D>(default), DataFields.Const(0.0), DataFields.Const(0.0))
        {
        }

        public RectangularTorus(DataField<Vector3D> aDirection, DataField<Vector3D> bDirection, DataField<Point3D> aPosition, DataField<Point3D> bPosition, DataField<double> height, DataField<double> diameter)
        {
            // Every field must be non-null, because PaintInternal calls Evaluate on each one
            // without checking.
            if (aDirection == null)
            {
                throw new ArgumentNullException(nameof(aDirection));
            }

            if (bDirection == null)
            {
                throw new ArgumentNullException(nameof(bDirection));
            }

            if (aPosition == null)
            {
                throw new ArgumentNullException(nameof(aPosition));
            }

            if (bPosition == null)
            {
                throw new ArgumentNullException(nameof(bPosition));
            }

            if (height == null)
            {
                throw new ArgumentNullException(nameof(height));
            }

            if (diameter == null)
            {
                throw new ArgumentNullException(nameof(diameter));
            }

            this.ADirection = aDirection;
            this.BDirection = bDirection;
            this.APosition = aPosition;
            this.BPosition = bPosition;
            this.Height = height;
            this.Diameter = diameter;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("RectangularTorus {");
            sb.AppendLine($"  ADirection = {this.ADirection}");
            sb.AppendLine($"  BDirection = {this.BDirection}");
            sb.AppendLine($"  APosition = {this.APosition}");
            sb.AppendLine($"  BPosition = {this.BPosition}");
            sb.AppendLine($"  Height = {this.Height}");
            sb.AppendLine($"  Diameter = {this.Diameter}");
            sb.AppendLine("}");
            return sb.ToString();
        }

        protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            // Evaluation stops at the first field that fails, in the order shown. Any failure
            // leads to the log call, and no torus is added.
            if (ADirection.Evaluate(context, out var aDictection) &&
                BDirection.Evaluate(context, out var bDictection) &&
                APosition.Evaluate(context, out var aPosition) &&
                BPosition.Evaluate(context, out var bPosition) &&
                Height.Evaluate(context, out var height) &&
                Diameter.Evaluate(context, out var diameter))
            {
                // The raw evaluated values are passed unchanged. Taking absolute values and
                // deriving the Arc happen inside RectangularTorusData.
                painter.AddRectangularTorus(new RectangularTorusData(
                    aDirection: aDictection,
                    bDirection: bDictection,
                    aPosition: aPosition,
                    bPosition: bPosition,
                    height: height,
                    diameter: diameter));
            }
            else
            {
                painter.LogEvaluationFailure(this);
            }
        }

        public override AnyPrimitiveDTO ToDataTransferObject() => new RectangularTorusDTO(this);
    }
}
