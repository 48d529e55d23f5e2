/*
 * Models a solid tube defined by a center and a diameter, swept along the design spine taken from
 * the evaluation context. PaintInternal evaluates both fields and gives TubingData plus the spine
 * to the painter, or logs a failure. ToDataTransferObject goes through TubingDTO.
 */
using System;
using System.Text;
using System.Windows.Media.Media3D;

using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Expressions.Syntax;

namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// A solid tubular structure.
    /// </summary>
    public
    class Tubing : AnyPrimitive
    {
    #region Properties

        /// <summary>
        /// The location of the center of the tubing.
        /// </summary>
        public DataField<Point3D> Center { get; set; }

        /// <summary>
        /// The diameter of the solid tubular structure.
        /// </summary>
        public DataField<double> Diameter { get; set; }

    #endregion // Properties

        /// <summary>
        /// Defaults to a tube at the origin with diameter 0, which TubingData reports as having no
        /// volume.
        /// </summary>
        public
        Tubing()
            : this( DataFields.Const(new Point3D(0.0, 0.0, 0.0)),
                    DataFields.Const(0.0))
        {
            // NOP
        }

        public
        Tubing(
            DataField<Point3D> center,
            DataField<double> diameter)
        {
            Center = center ?? throw new ArgumentNullException(nameof(center));
            Diameter = diameter ?? throw new ArgumentNullException(nameof(diameter));
        }

    #region Object overrides

        public override
        string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine("Tubing {");
            builder.AppendLine($"  Center = {Center}");
            builder.AppendLine($"  Diameter = {Diameter}");
            builder.AppendLine("}");

            return builder.ToString();
        }

    #endregion // Object overrides

    #region Methods

        protected override
        void PaintInternal(IEvaluationContext context, IPainter3D painter)
        {
            // The spine comes from the context, not from this primitive, and is read even when
            // evaluation later fails.
            Spine spine = context.DesignSpine;
            Point3D center;
            double diameter;

            // Diameter is evaluated only if Center succeeded, and either failure logs the
            // primitive once.
            if (Center.Evaluate(context, out center) &&
                Diameter.Evaluate(context, out diameter))
            {
                // TubingData keeps only X and Z and the absolute diameter: center (1, 2, 3) with
                // diameter -4 becomes CenterX 1, CenterZ 3, Diameter 4.
                var tubingData = new TubingData(center, diameter);
                painter.AddTubing(spine, tubingData);
            }
            else
            {
                painter.LogEvaluationFailure(this);
            }
        }

        public override
        AnyPrimitiveDTO ToDataTransferObject()
        {
            return new TubingDTO(this);
        }

    #endregion // Methods
    }
}
