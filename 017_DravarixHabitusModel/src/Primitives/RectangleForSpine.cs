/*
 * RectangleForSpine is a primitive that adds a rectangle along the design spine, kept as
 * expression-driven fields that are evaluated at paint time. RectangleForSpineDTO is its XML form,
 * where every field is expression source text. The constructor that takes a primitive writes each
 * expression back out as text, and ToPrimitiveInternal parses that text back into DataFields, so
 * the two convert in both directions. When painting, all nine fields are evaluated against the
 * context, packed into a RectangleForSpineData together with the context's spine, and handed to
 * the painter. If any field fails to evaluate, a failure is logged instead.
 */
using System.Text;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;

using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System.ComponentModel;
using System.Xml.Serialization;

using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// The XML element name is rect-for-spine, and each property below maps to one attribute that
    /// holds the text of an expression rather than a number.
    /// </summary>
    [XmlType("rect-for-spine")]
    public class RectangleForSpineDTO : AnyPrimitiveDTO
    {
        [XmlAttribute("axis")]
        public string Axis { get; set; }

        [XmlAttribute("x")]
        public string X { get; set; }

        [XmlAttribute("y")]
        public string Y { get; set; }

        [XmlAttribute("width")]
        public string Width { get; set; }

        [XmlAttribute("height")]
        public string Height { get; set; }

        /// <summary>
        /// XmlSerializer leaves out an attribute whose value equals its DefaultValue when it
        /// writes, so dx="0" is never emitted.
        /// </summary>
        [XmlAttribute("dx")]
        [DefaultValue("0")]
        public string DX { get; set; }

        [XmlAttribute("dy")]
        [DefaultValue("0")]
        public string DY { get; set; }

        [XmlAttribute("delta-width")]
        [DefaultValue("0")]
        public string DeltaWidth { get; set; }

        [XmlAttribute("delta-height")]
        [DefaultValue("0")]
        public string DeltaHeight { get; set; }

        public RectangleForSpineDTO()
        {
            // XmlSerializer does not apply DefaultValue when it reads, so these assignments are
            // what give an omitted dx, dy, delta-width or delta-height the value "0". Axis, X, Y,
            // Width and Height have no such fallback and stay null when omitted.
            this.DX = "0";
            this.DY = "0";
            this.DeltaWidth = "0";
            this.DeltaHeight = "0";
        }

        internal RectangleForSpineDTO(RectangleForSpine rect)
            : base(rect)
        {
            // Each DataField's parsed expression is turned back into text, so a DTO built here can
            // be parsed again by ToPrimitiveInternal.
            this.Axis = rect.Axis.Expression.ToString();
            this.X = rect.X.Expression.ToString();
            this.Y = rect.Y.Expression.ToString();
            this.Width = rect.Width.Expression.ToString();
            this.Height = rect.Height.Expression.ToString();
            this.DX = rect.DX.Expression.ToString();
            this.DY = rect.DY.Expression.ToString();
            this.DeltaWidth = rect.DeltaWidth.Expression.ToString();
            this.DeltaHeight = rect.DeltaHeight.Expression.ToString();
        }

        /// <summary>
        /// The object initializer runs after the parameterless constructor, so each constant
        /// default is replaced by a freshly parsed expression.
        /// </summary>
        protected override AnyPrimitive ToPrimitiveInternal() => new RectangleForSpine
        {
            Axis = new DataField<Vector3D>(ExpressionParser.Parse(this.Axis)),
            X = new DataField<double>(ExpressionParser.Parse(this.X)),
            Y = new DataField<double>(ExpressionParser.Parse(this.Y)),
            Width = new DataField<double>(ExpressionParser.Parse(this.Width)),
            Height = new DataField<double>(ExpressionParser.Parse(this.Height)),
            DX = new DataField<double>(ExpressionParser.Parse(this.DX)),
            DY = new DataField<double>(ExpressionParser.Parse(this.DY)),
            DeltaWidth = new DataField<double>(ExpressionParser.Parse(this.DeltaWidth)),
            DeltaHeight = new DataField<double>(ExpressionParser.Parse(this.DeltaHeight))
        };
    }

    public class RectangleForSpine : AnyPrimitive
    {
        public DataField<Vector3D> Axis { get; set; }

        public DataField<double> X { get; set; }

        public DataField<double> Y { get; set; }

        public DataField<double> Width { get; set; }

        public DataField<double> Height { get; set; }

        public DataField<double> DX { get; set; }

        public DataField<double> DY { get; set; }

        public DataField<double> DeltaWidth { get; set; }

        public DataField<double> DeltaHeight { get; set; }

        /// <summary>
        /// All fields start as constants: zero for the doubles and the default Vector3D (0,0,0) for
        /// the axis.
        /// </summary>
        public RectangleForSpine()
            : this(DataFields.Const<Vector3D>(default), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0))
        {
        }

        public RectangleForSpine(DataField<Vector3D> axis, DataField<double> x, DataField<double> y, DataField<double> width, DataField<double> height, DataField<double> dx, DataField<double> dy, DataField<double> deltaWidth, DataField<double> deltaHeight)
        {
            this.Axis = axis;
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
            this.DX = dx;
            this.DY = dy;
            this.DeltaWidth = deltaWidth;
            this.DeltaHeight = deltaHeight;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("RectangleForSpine {");
            sb.AppendLine($"  Axis = {this.Axis}");
            sb.AppendLine($"  X = {this.X}");
            sb.AppendLine($"  Y = {this.Y}");
            sb.AppendLine($"  Width = {this.Width}");
            sb.AppendLine($"  Height = {this.Height}");
            sb.AppendLine($"  DX = {this.DX}");
            sb.AppendLine($"  DY = {this.DY}");
            sb.AppendLine($"  DeltaWidth = {this.DeltaWidth}");
            sb.AppendLine($"  DeltaHeight = {this.DeltaHeight}");
            sb.AppendLine("}");
            return sb.ToString();
        }

        protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            // The spine comes from the evaluation context, not from this primitive, so the same
            // rectangle follows whichever design spine the context supplies.
            var spine = context.DesignSpine;

            // The && chain evaluates fields in the order written and stops at the first one that
            // fails. In that case nothing is added, and the else branch logs the failure.
            if (Axis.Evaluate(context, out var axis) &&
                X.Evaluate(context, out var x) &&
                Y.Evaluate(context, out var y) &&
                Width.Evaluate(context, out var width) &&
                Height.Evaluate(context, out var height) &&
                DX.Evaluate(context, out var dx) &&
                DY.Evaluate(context, out var dy) &&
                DeltaWidth.Evaluate(context, out var deltaWidth) &&
                DeltaHeight.Evaluate(context, out var deltaHeight))
            {
                // The evaluated axis is passed through ProjectXY before it is stored, while the
                // eight scalar values are passed on exactly as evaluated.
                var data = new RectangleForSpineData(axis.ProjectXY(), x, y, width, height, dx, dy, deltaWidth, deltaHeight);
                painter.AddRectangleAlongSpine(spine, data);
            }
            else
            {
                // A single failure entry covers the whole primitive. It does not say which field
                // failed.
                painter.LogEvaluationFailure(this);
            }
        }

        public override AnyPrimitiveDTO ToDataTransferObject() => new RectangleForSpineDTO(this);
    }
}
