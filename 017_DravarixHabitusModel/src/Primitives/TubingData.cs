/*
 * Reduces a tube to its cross-section in the X-Z plane and turns it into a profile for sweeping
 * along a spine, built from the four corners of the square around the circle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Primitives
{
    public
    class TubingData
    {
    #region Properties

        public double CenterX { get; }

        public double CenterZ { get; }

        public double Diameter { get; }

        /// <summary>
        /// Diameter is already non-negative, so only 0 or NaN gives false.
        /// </summary>
        public bool HasVolume => Diameter > 0.0;

    #endregion // Properties

        public
        TubingData(Point3D center, double diameter)
        {
            CenterX = center.X;
            CenterZ = center.Z;
            // Math.Abs makes a negative diameter act like its positive counterpart.
            Diameter = Math.Abs(diameter);
        }

    #region Object overrides

        public override
        string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine("TubingData {");
            builder.AppendLine($"  CenterX = {CenterX}");
            builder.AppendLine($"  CenterZ = {CenterZ}");
            builder.AppendLine($"  Diameter = {Diameter}");
            builder.AppendLine("}");

            return builder.ToString();
        }

    #endregion // Object overrides

    #region Methods

        public
        ProfileForSpineData ToProfileForSpineData()
        {
            // Example: CenterX 1, CenterZ 3 and Diameter 4 give radius 2 and corners A (3, 5), B
            // (-1, 5), C (3, 1), D (-1, 1), each with radius 2 attached.
            double radius = Diameter / 2.0;
            var pointA = new Geometry.Point2D(
                CenterX + radius, CenterZ + radius);
            var pointB = new Geometry.Point2D(
                CenterX - radius, CenterZ + radius);
            var pointC = new Geometry.Point2D(
                CenterX + radius, CenterZ - radius);
            var pointD = new Geometry.Point2D(
                CenterX - radius, CenterZ - radius);
            var nullVector = new Geometry.Vector2D(0.0, 0.0);
            var axis = new Geometry.Vector2D(0.0, 1.0);

            // Listed as A, B, D, C to walk the square top-right, top-left, bottom-left,
            // bottom-right; joined in order, A, B, C, D would cross itself.
            var points = new List<Geometry.Curves.PositionWithFilletDelta>
            {
                new(ref pointA, radius, ref nullVector, 0.0),
                new(ref pointB, radius, ref nullVector, 0.0),
                new(ref pointD, radius, ref nullVector, 0.0),
                new(ref pointC, radius, ref nullVector, 0.0)
            };

            return new ProfileForSpineData(axis, points);
        }

    #endregion // Methods
    }
}
