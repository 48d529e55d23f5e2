/*
 * Models a conical frustum whose seven geometric inputs are data fields evaluated against a
 * context at paint time. PaintInternal evaluates every field, packs the results into SnoutData and
 * passes it to the painter, or logs one failure for the whole primitive. ToDataTransferObject
 * hands the snout to SnoutDTO, which stores each field's expression as text.
 */
using System;
using System.Text;
using System.Windows.Media.Media3D;

using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// A conical frustum.
    /// </summary>
    public
    class Snout : AnyPrimitive
    {
    #region Properties

        /// <summary>
        /// The location of the center of the bottom end surface.
        /// </summary>
        public DataField<Point3D> BottomCenter { get; set; }

        /// <summary>
        /// The direction of the snout's main axis.
        /// </summary>
        public DataField<Vector3D> AAxis { get; set; }

        /// <summary>
        /// The reference direction for measurement of <see cref="TopBOffset"/>.
        /// </summary>
        public DataField<Vector3D> BAxis { get; set; }

        /// <summary>
        /// The distance from the center of the bottom end surface to the center
        /// of the top end surface, measured along the main axis.
        /// </summary>
        public DataField<double> Height { get; set; }

        /// <summary>
        /// The diameter of the bottom end surface.
        /// </summary>
        public DataField<double> BottomDiameter { get; set; }

        /// <summary>
        /// The diameter of the top end surface.
        /// </summary>
        public DataField<double> TopDiameter { get; set; }

        /// <summary>
        /// BAxis supplies its reference direction, and the evaluated value goes to SnoutData as the
        /// last argument.
        /// </summary>
        public DataField<double> TopBOffset { get; set; }

    #endregion // Properties

        /// <summary>
        /// Every field starts as a constant: the origin, two zero vectors and four zeros. SnoutDTO
        /// builds through this constructor and then overwrites each field via the setters.
        /// </summary>
        public
        Snout()
            : this(
                DataFields.Const<Point3D>(default),
                DataFields.Const<Vector3D>(default),
                DataFields.Const<Vector3D>(default),
                DataFields.Const(0.0),
                DataFields.Const(0.0),
                DataFields.Const(0.0),
                DataFields.Const(0.0))
        {
            // NOP
        }

        /// <summary>
        /// Each field is required here, and a null argument throws ArgumentNullException naming
        /// that parameter; the public setters perform no such check.
        /// </summary>
        public
        Snout(
            DataField<Point3D> bottomCenter,
            DataField<Vector3D> aAxis,
            DataField<Vector3D> bAxis,
            DataField<double> height,
            DataField<double> bottomDiameter,
            DataField<double> topDiameter,
            DataField<double> topBOffset)
        {
            BottomCenter = bottomCenter ?? throw new ArgumentNullException(nameof(bottomCenter));
            AAxis = aAxis ?? throw new ArgumentNullException(nameof(aAxis));
            BAxis = bAxis ?? throw new ArgumentNullException(nameof(bAxis));
            Height = height ?? throw new ArgumentNullException(nameof(height));
            BottomDiameter = bottomDiameter ?? throw new ArgumentNullException(nameof(bottomDiameter));
            TopDiameter = topDiameter ?? throw new ArgumentNullException(nameof(topDiameter));
            TopBOffset = topBOffset ?? throw new ArgumentNullException(nameof(topBOffset));
        }

    #region Object overrides

        /// <summary>
        /// Produces one line per field from each DataField's own text, wrapped in braces; the final
        /// interpolated "}}" escapes to a single closing brace.
        /// </summary>
        public override
        string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine("Snout {");
            builder.AppendLine($"  BottomCenter = {BottomCenter}");
            builder.AppendLine($"  AAxis = {AAxis}");
            builder.AppendLine($"  BAxis = {BAxis}");
            builder.AppendLine($"  Height = {Height}");
            builder.AppendLine($"  BottomDiameter = {BottomDiameter}");
            builder.AppendLine($"  TopDiameter = {TopDiameter}");
            builder.AppendLine($"  TopBOffset = {TopBOffset}");
            builder.AppendLine($"}}");

            return builder.ToString();
        }

    #endregion // Object overrides

    #region Methods

        /// <summary>
        /// The &amp;&amp; chain stops at the first field that fails to evaluate, so later fields
        /// are not evaluated and nothing partial is painted. The out variables are read only inside
        /// the success branch, where all seven are assigned.
        /// </summary>
        protected override
        void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            if (BottomCenter.Evaluate(context, out var bottomCenter) &&
                AAxis.Evaluate(context, out var aAxis) &&
                BAxis.Evaluate(context, out var bAxis) &&
                Height.Evaluate(context, out var height) &&
                BottomDiameter.Evaluate(context, out var bottomDiameter) &&
                TopDiameter.Evaluate(context, out var topDiameter) &&
                TopBOffset.Evaluate(context, out var topBOffset))
            {
                var data = new SnoutData(
                    bottomCenter, aAxis, bAxis, height, bottomDiameter, topDiameter, topBOffset);

                painter.AddSnout(data);
            }
            else
            {
                // One failure entry is logged for the whole snout, without saying which field
                // failed.
                painter.LogEvaluationFailure(this);
            }
        }

        /// <summary>
        /// Converts to the XML-serializable form; SnoutDTO shows how each field becomes text.
        /// </summary>
        public override
        AnyPrimitiveDTO ToDataTransferObject()
        {
            return new SnoutDTO(this);
        }

    #endregion // Methods
    }
}
