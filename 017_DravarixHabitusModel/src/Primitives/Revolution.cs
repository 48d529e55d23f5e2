/*
 * Revolution is a primitive that sweeps a closed profile of vertices around an axis. It is defined
 * by an origin (x, y, z), two direction expressions, an angle and a list of loop vertices.
 * RevolutionDTO mirrors it for XML: scalars and directions as attribute text, and vertices as
 * repeated vertex elements, with conversion in both directions. At paint time every scalar and
 * every vertex is evaluated, and the results go into RevolutionData. That class builds an
 * Orientation and rewrites a negative angle as a positive sweep before the painter receives it.
 * Any evaluation failure logs the primitive and adds nothing.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// RevolutionData is immutable evaluated geometry. ADirection and BDirection are not stored;
    /// they are read from Orientation's X and Y.
    /// </summary>
    public class RevolutionData
    {
        public Point3D Origin { get; }
        public Orientation Orientation { get; }
        public Vector3D ADirection => this.Orientation.X;
        public Vector3D BDirection => this.Orientation.Y;
        public double Angle { get; }
        public IList<PositionWithFillet> Vertices { get; }
        /// <summary>
        /// EndDirection is BDirection rotated about ADirection by Angle, so it reflects the current
        /// Orientation and Angle each time it is read.
        /// </summary>
        public Vector3D EndDirection => this.BDirection.RotateAround(this.ADirection, this.Angle);

        /// <summary>
        /// HasVolume requires a positive angle, an Orientation whose Z can be normalized, and a
        /// profile of at least three vertices. An angle of 0 or a two-vertex profile gives false.
        /// </summary>
        public bool HasVolume => this.Angle > 0 && this.Orientation.Z.CanNormalize() && this.Vertices.Count >= 3;

        public RevolutionData(
            Point3D origin,
            Vector3D aDirection,
            Vector3D bDirection,
            double angle,
            IList<PositionWithFillet> vertices)
        {
            this.Origin = origin;
            // ADirection and BDirection are read back from this Orientation, not from the
            // arguments, so the stored directions may differ from aDirection and bDirection.
            this.Orientation = Orientation.FromXAndAdjustedY(aDirection, bDirection);
            this.Vertices = vertices ?? throw new ArgumentNullException(nameof(vertices));
            this.Angle = angle;

            // A negative sweep is turned into a positive one that starts at the other end. For
            // angle -90, EndDirection is B rotated by -90 about A. It becomes the new B, and the
            // angle becomes 90, which covers the same region. The order matters here: EndDirection
            // must be read before Angle is negated.
            if (this.Angle < 0)
            {
                this.Orientation = Orientation.FromXAndAdjustedY(aDirection, this.EndDirection);
                this.Angle = -this.Angle;
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("RevolutionData {");
            sb.AppendLine($"  Origin = {this.Origin}");
            sb.AppendLine($"  Orientation = {this.Orientation}");
            sb.AppendLine($"  Angle = {this.Angle}");
            sb.AppendLine($"  Vertices = [");
            for (int i = 0; i < this.Vertices.Count; i++)
                sb.AppendLine($"    [{i}] = {this.Vertices[i]}");
            sb.AppendLine($"  ]");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }

    /// <summary>
    /// In XML the two directions are named x-axis and y-axis. They correspond to ADirection and
    /// BDirection, which RevolutionData uses as Orientation's X and Y.
    /// </summary>
    [XmlType("revolution")]
    public class RevolutionDTO : AnyPrimitiveDTO
    {
        [XmlAttribute("x")]
        public string X { get; set; }

        [XmlAttribute("y")]
        public string Y { get; set; }

        [XmlAttribute("z")]
        public string Z { get; set; }

        [XmlAttribute("x-axis")]
        public string ADirection { get; set; }

        [XmlAttribute("y-axis")]
        public string BDirection { get; set; }

        [XmlAttribute("angle")]
        public string Angle { get; set; }

        /// <summary>
        /// Each vertex appears as a repeated vertex child element, not as a wrapper element.
        /// XmlSerializer adds each one to this list in document order.
        /// </summary>
        [XmlElement("vertex")]
        public List<LoopVertexDTO> Vertices { get; set; }

        public RevolutionDTO()
        {
            // The list starts out empty rather than null. This lets a revolution with no vertex
            // elements deserialize, and lets ToPrimitiveInternal call Select on it without a null
            // check.
            this.Vertices = new List<LoopVertexDTO>();
        }

        internal RevolutionDTO(Revolution revolution)
            : base(revolution)
        {
            this.X = revolution.X.Expression.ToString();
            this.Y = revolution.Y.Expression.ToString();
            this.Z = revolution.Z.Expression.ToString();
            this.ADirection = revolution.ADirection.Expression.ToString();
            this.BDirection = revolution.BDirection.Expression.ToString();
            this.Angle = revolution.Angle.Expression.ToString();
            // Vertices are converted one by one and keep their order, which defines the profile
            // loop.
            this.Vertices = revolution.Vertices.Select(v => v.ToDataTransferObject()).ToList();
        }

        protected override AnyPrimitive ToPrimitiveInternal() => new Revolution
        {
            X = new DataField<double>(ExpressionParser.Parse(this.X)),
            Y = new DataField<double>(ExpressionParser.Parse(this.Y)),
            Z = new DataField<double>(ExpressionParser.Parse(this.Z)),
            ADirection = new DataField<Vector3D>(ExpressionParser.Parse(this.ADirection)),
            BDirection = new DataField<Vector3D>(ExpressionParser.Parse(this.BDirection)),
            Angle = new DataField<double>(ExpressionParser.Parse(this.Angle)),
            Vertices = this.Vertices.Select(v => v.ToVertex()).ToList()
        };
    }

    public class Revolution : AnyPrimitive
    {
        public DataField<double> X { get; set; }

        public DataField<double> Y { get; set; }

        public DataField<double> Z { get; set; }

        public DataField<Vector3D> ADirection { get; set; }

        public DataField<Vector3D> BDirection { get; set; }

        public DataField<double> Angle { get; set; }

        public IList<LoopVertex> Vertices { get; set; }

        /// <summary>
        /// The default has the origin at zero, zero directions, an angle of 0 and an empty vertex
        /// list. It passes the null checks, and its data would report HasVolume false.
        /// </summary>
        public Revolution()
            : this(DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const(0.0), DataFields.Const<Vector3D>(default), DataFields.Const<Vector3D>(default), DataFields.Const(0.0), new List<LoopVertex>())
        {
        }

        /// <summary>
        /// Every argument must be non-null, because PaintInternal evaluates each field and walks
        /// Vertices without checking.
        /// </summary>
        public Revolution(DataField<double> x, DataField<double> y, DataField<double> z, DataField<Vector3D> aDirection, DataField<Vector3D> bDirection, DataField<double> angle, IList<LoopVertex> vertices)
        {
            this.X = x ?? throw new ArgumentNullException(nameof(x));
            this.Y = y ?? throw new ArgumentNullException(nameof(y));
            this.Z = z ?? throw new ArgumentNullException(nameof(z));
            this.ADirection = aDirection ?? throw new ArgumentNullException(nameof(aDirection));
            this.BDirection = bDirection ?? throw new ArgumentNullException(nameof(bDirection));
            this.Angle = angle ?? throw new ArgumentNullException(nameof(angle));
            this.Vertices = vertices ?? throw new ArgumentNullException(nameof(vertices));
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Revolution {");
            sb.AppendLine($"  X = {this.X}");
            sb.AppendLine($"  Y = {this.Y}");
            sb.AppendLine($"  Z = {this.Z}");
            sb.AppendLine($"  ADirection = {this.ADirection}");
            sb.AppendLine($"  BDirection = {this.BDirection}");
            sb.AppendLine($"  Angle = {this.Angle}");
            sb.AppendLine($"  Vertices = [");
            for (int i = 0; i < this.Vertices.Count; i++)
                sb.AppendLine($"    [{i}] = {this.Vertices[i]}");
            sb.AppendLine($"  ]");
            sb.AppendLine("}");
            return sb.ToString();
        }

        protected override void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            if (X.Evaluate(context, out var x) &&
                Y.Evaluate(context, out var y) &&
                Z.Evaluate(context, out var z) &&
                ADirection.Evaluate(context, out var aDirection) &&
                BDirection.Evaluate(context, out var bDirection) &&
                Angle.Evaluate(context, out var angle))
            {
                // The capacity is preset to Vertices.Count, because on success every vertex adds
                // exactly one position.
                var vertices = new List<PositionWithFillet>(Vertices.Count);
                foreach (var vertex in Vertices)
                {
                    // The first vertex that fails to evaluate aborts the whole primitive. The
                    // failure is logged, the method returns early, and no partial profile is ever
                    // painted.
                    if (vertex.Evaluate(context, out PositionWithFillet v))
                    {
                        vertices.Add(v);
                    }
                    else
                    {
                        painter.LogEvaluationFailure(this);
                        return;
                    }
                }

                // The three evaluated scalars form the origin point. Normalizing the angle and
                // building the Orientation are left to RevolutionData.
                painter.AddRevolution(new RevolutionData(new Point3D(x, y, z), aDirection, bDirection, angle, vertices));
            }
            else
            {
                painter.LogEvaluationFailure(this);
            }
        }

        public override AnyPrimitiveDTO ToDataTransferObject() => new RevolutionDTO(this);
    }
}
