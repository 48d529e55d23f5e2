/*
 * Describes a torus segment whose path is an Arc built from two tangent directions and two
 * positions. CircularTorusData fixes the evaluated values, keeps the diameter as an absolute value
 * and builds the Arc once in its constructor. CircularTorusDTO holds the five inputs as expression
 * text for XML and parses each one back into a DataField when it is converted to a CircularTorus.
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
    public class CircularTorusData
    {
        public Vector3D ADirection { get; }
        public Vector3D BDirection { get; }
        public Point3D APosition { get; }
        public Point3D BPosition { get; }
        public double Diameter { get; }

        public Arc Arc { get; }

        /// <summary>
        /// Casting to object makes the null test a reference comparison, so any user-defined == on
        /// Arc is bypassed. A null arc, a zero diameter or a zero arc angle each mean there is no
        /// volume.
        /// </summary>
        public bool HasVolume => (object)Arc != null && Diameter > 0 && Arc.AngleRadians != 0;

        public CircularTorusData(Vector3D aDirection, Vector3D bDirection, Point3D aPosition, Point3D bPosition, double diameter)
        {
            ADirection = aDirection; BDirection = bDirection;
            APosition = aPosition; BPosition = bPosition;
            // A diameter of -2 is stored as 2, so on the diameter test only zero can make
            // HasVolume false.
            Diameter = Math.Abs(diameter);
            // The arc is computed only here, from the values passed in; HasVolume and ToString
            // both allow it to be null.
            Arc = Arc.TryFromTangents(aDirection, bDirection, aPosition, bPosition);
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("CircularTorusData {");
            s.AppendLine("  ADirection = " + ADirection.ToString());
            s.AppendLine("  BDirection = " + BDirection.ToString());
            s.AppendLine("  APosition = " + APosition.ToString());
            s.AppendLine("  BPosition = " + BPosition.ToString());
            s.AppendLine("  Diameter = " + Diameter.ToString());
            s.AppendLine("  Arc = " + Arc?.ToString());
            s.AppendLine("}");
            return s.ToString();
        }
    }

    [XmlType("circular-torus")]
    public class CircularTorusDTO : AnyPrimitiveDTO
    {
        [XmlAttribute("adir")]
        public string ADirection { get; set; }

        [XmlAttribute("bdir")]
        public string BDirection { get; set; }

        [XmlAttribute("apos")]
        public string APosition { get; set; }

        [XmlAttribute("bpos")]
        public string BPosition { get; set; }

        [XmlAttribute("diam")]
        public string Diameter { get; set; }

        public CircularTorusDTO() { }

        internal CircularTorusDTO(CircularTorus torus) : base(torus)
        {
            ADirection = torus.ADirection.Expression.ToString();
            BDirection = torus.BDirection.Expression.ToString();
            APosition = torus.APosition.Expression.ToString();
            BPosition = torus.BPosition.Expression.ToString();
            Diameter = torus.Diameter.Expression.ToString();
        }

        /// <summary>
        /// Each attribute string goes through ExpressionParser.Parse; the base ToPrimitive applies
        /// the level range and colour afterwards.
        /// </summary>
        protected override AnyPrimitive ToPrimitiveInternal()
        {
            return new CircularTorus()
            {
                ADirection = new DataField<Vector3D>(ExpressionParser.Parse(ADirection)),
                BDirection = new DataField<Vector3D>(ExpressionParser.Parse(BDirection)),
                APosition = new DataField<Point3D>(ExpressionParser.Parse(APosition)),
                BPosition = new DataField<Point3D>(ExpressionParser.Parse(BPosition)),
                Diameter = new DataField<double>(ExpressionParser.Parse(Diameter))
            };
        }
    }
}
