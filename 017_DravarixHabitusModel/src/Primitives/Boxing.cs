/*
 * Describes a box-shaped volume along the design spine through three expression fields: a centre
 * point and lengths in X and Z. Painting evaluates all three against the context and passes a
 * BoxingData snapshot to the painter, together with the context's design spine. If any field fails
 * to evaluate, only a failure is logged. BoxingDTO stores the same fields as expression text for
 * XML and parses them back, and BoxingData can also be restated as a RectangleForSpineData.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System;
using System.Text;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;

namespace Dravarix.Habitus.Model.Primitives
{
    public class BoxingData
    {
        public double CenterX { get; }
        public double CenterZ { get; }
        public double XLength { get; }
        // NOTE: Parameter ZLength is the spine-related length, but represented by the 2nd coordinate semantically.
        // That is exactly how it is parameterized before constructing an instance of this type.
        public double ZLength { get; }

        /// <summary>
        /// False whenever either length is zero; a negative input cannot make it false because the
        /// constructor stores absolute values.
        /// </summary>
        public bool HasVolume => XLength > 0 && ZLength > 0;

        /// <summary>
        /// Only X and Z of the centre are kept and Y is dropped. For centre (1, 5, 2), xLength -3
        /// and zLength 4, the result is CenterX 1, CenterZ 2, XLength 3 and ZLength 4, so HasVolume
        /// is true.
        /// </summary>
        public BoxingData(Point3D center, double xLength, double zLength)
        {
            CenterX = center.X;
            CenterZ = center.Z;
            XLength = Math.Abs(xLength);
            ZLength = Math.Abs(zLength);
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("BoxingData {");
            s.AppendLine("  CenterX = " + CenterX.ToString());
            s.AppendLine("  CenterZ = " + CenterZ.ToString());
            s.AppendLine("  XLength = " + XLength.ToString());
            s.AppendLine("  ZLength = " + ZLength.ToString());
            s.AppendLine("}");
            return s.ToString();
        }

        public RectangleForSpineData ToRectangleForSpineData()
        {
            // Passes the fixed axis (0, 1), the centre X and Z, both lengths, and zero for each of
            // the four trailing arguments.
            return new RectangleForSpineData(
                new Vector2D(0, 1), CenterX, CenterZ,
                XLength, ZLength, 0, 0, 0, 0);
        }
    }

    [XmlType("boxing")]
    public class BoxingDTO : AnyPrimitiveDTO
    {
        [XmlAttribute("center")]
        public string Center { get; set; }

        [XmlAttribute("xlen")]
        public string XLength { get; set; }

        [XmlAttribute("zlen")]
        public string ZLength { get; set; }

        public BoxingDTO() { }

        internal BoxingDTO(Boxing boxing) : base(boxing)
        {
            Center = boxing.Center.Expression.ToString();
            XLength = boxing.XLength.Expression.ToString();
            ZLength = boxing.ZLength.Expression.ToString();
        }

        protected override AnyPrimitive ToPrimitiveInternal()
        {
            return new Boxing()
            {
                Center = new DataField<Point3D>(ExpressionParser.Parse(Center)),
                XLength = new DataField<double>(ExpressionParser.Parse(XLength)),
                ZLength = new DataField<double>(ExpressionParser.Parse(ZLength))
            };
        }
    }

    /// <summary>
    /// A geometric primitive that represents a rectangular volume along a spine line segment.
    /// </summary>
    public class Boxing : AnyPrimitive
    {
        public DataField<Point3D> Center { get; set; }
        public DataField<double> XLength { get; set; }
        public DataField<double> ZLength { get; set; }

        /// <summary>
        /// Constant defaults (origin, zero, zero) give the XML DTO an instance whose fields it then
        /// replaces in its object initializer.
        /// </summary>
        public Boxing() :
            this
            (
                DataFields.Const(new Point3D()),
                DataFields.Const<double>(0),
                DataFields.Const<double>(0)
            )
        {
        }

        public Boxing(DataField<Point3D> center, DataField<double> xLength, DataField<double> zLength)
        {
            // Each field must be non-null; a null argument throws ArgumentNullException naming
            // that parameter.
            Center = center ?? throw new ArgumentNullException(nameof(center));
            XLength = xLength ?? throw new ArgumentNullException(nameof(xLength));
            ZLength = zLength ?? throw new ArgumentNullException(nameof(zLength));
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("Boxing {");
            s.AppendLine("  Center = " + Center?.ToString());
            s.AppendLine("  XLength = " + XLength?.ToString());
            s.AppendLine("  ZLength = " + ZLength?.ToString());
            s.AppendLine("}");
            return s.ToString();
        }

        protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            Spine spine = context.DesignSpine;
            // The && chain stops at the first field that fails to evaluate, so later fields are
            // not evaluated and nothing is added to the painter.
            if (Center.Evaluate(context, out Point3D center)
                && XLength.Evaluate(context, out double xLength)
                && ZLength.Evaluate(context, out double zLength))
            {
                painter.AddBoxing(spine, new BoxingData(center, xLength, zLength));
            }
            else
            {
                painter.LogEvaluationFailure(this);
            }
        }

        public override AnyPrimitiveDTO ToDataTransferObject()
        {
            return new BoxingDTO(this);
        }
    }
}
