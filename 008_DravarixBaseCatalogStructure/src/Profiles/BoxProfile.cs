/*
 * Builds the flat outline of a hollow rectangular section centred on the origin. The outline is
 * two concentric rectangles with rounded corners: the outer one uses OuterRadius, and the inner
 * one is offset inward by Thickness on every side and uses InnerRadius. Each rectangle is four
 * corner arcs plus four lines joining consecutive arc ends. The constructor stores the dimensions
 * before building the parts. IsIdentical and GetParamString cover the three extra dimensions in
 * addition to the base data.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// A profile resembling the shape of an O ring
    /// </summary>
    public class BoxProfile : AbstractProfile
    {
        public BoxProfile(Norm norm, string caption, double width, double depth,
            double thickness, double outerRadius, double innerRadius) : base(norm, caption, width, depth)
        {
            Thickness = thickness;
            OuterRadius = outerRadius;
            InnerRadius = innerRadius;
            Transformations = PointTransformation.CreateAllTransformations(Width / 2, Depth / 2).ToList();
            // This runs last because GetProfileParts reads Thickness and both radii.
            ProfileParts = GetProfileParts();
        }

        public double Thickness { get; }
        public double OuterRadius { get; }
        public double InnerRadius { get; }

        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override ICollection<IProfilePart> ProfileParts { get; }

        private ICollection<IProfilePart> GetProfileParts()
        {
            var list = new List<IProfilePart>();
            double hw = Width / 2;
            double hd = Depth / 2;
            var outer = R2Utils.CreateQuad(hw, hd);
            // Subtracting Thickness from each half extent gives a uniform wall; for example, a 100
            // x 60 box with wall 5 has inner half extents 45 and 25.
            var inner = R2Utils.CreateQuad(hw - Thickness, hd - Thickness);

            //bounding rectangle
            var outerArcCorner0 = R2.CreateCircleSegment(outer[0], outer[1], outer[2], OuterRadius);
            // Each outer arc is built about one outer corner, with its two neighbouring corners
            // passed as the other two positions.
            var outerArcCorner1 = R2.CreateCircleSegment(outer[1], outer[3], outer[0], OuterRadius);
            var outerArcCorner2 = R2.CreateCircleSegment(outer[2], outer[0], outer[3], OuterRadius);
            var outerArcCorner3 = R2.CreateCircleSegment(outer[3], outer[2], outer[1], OuterRadius);

            list.Add(new CircleSegmentProfilePart(outerArcCorner0));
            list.Add(new CircleSegmentProfilePart(outerArcCorner1));
            list.Add(new CircleSegmentProfilePart(outerArcCorner2));
            list.Add(new CircleSegmentProfilePart(outerArcCorner3));

            // Each line joins the start of one outer arc to the end of the next, in the cycle 0,
            // 1, 3, 2, 0, forming the four straight outer edges.
            list.AddLine(outerArcCorner0.StartPosition, outerArcCorner1.EndPosition);
            list.AddLine(outerArcCorner1.StartPosition, outerArcCorner3.EndPosition);
            list.AddLine(outerArcCorner3.StartPosition, outerArcCorner2.EndPosition);
            list.AddLine(outerArcCorner2.StartPosition, outerArcCorner0.EndPosition);

            //inner rectangle
            var innerArcCorner0 = R2.CreateCircleSegment(inner[0], inner[1], inner[2], InnerRadius);
            // The inner arcs repeat the outer pattern on the inner rectangle, using InnerRadius.
            var innerArcCorner1 = R2.CreateCircleSegment(inner[1], inner[3], inner[0], InnerRadius);
            var innerArcCorner2 = R2.CreateCircleSegment(inner[2], inner[0], inner[3], InnerRadius);
            var innerArcCorner3 = R2.CreateCircleSegment(inner[3], inner[2], inner[1], InnerRadius);

            list.Add(new CircleSegmentProfilePart(innerArcCorner0));
            list.Add(new CircleSegmentProfilePart(innerArcCorner1));
            list.Add(new CircleSegmentProfilePart(innerArcCorner2));
            list.Add(new CircleSegmentProfilePart(innerArcCorner3));

            // These lines close the inner contour with the same 0, 1, 3, 2 cycle.
            list.AddLine(innerArcCorner0.StartPosition, innerArcCorner1.EndPosition);
            list.AddLine(innerArcCorner1.StartPosition, innerArcCorner3.EndPosition);
            list.AddLine(innerArcCorner3.StartPosition, innerArcCorner2.EndPosition);
            list.AddLine(innerArcCorner2.StartPosition, innerArcCorner0.EndPosition);


            return list;
        }

        public override bool IsIdentical(IProfile oth)
        {
            // The result is true only if the base check passes, oth is a BoxProfile, and thickness
            // and both radii differ by strictly less than Tolerance.
            if (base.IsIdentical(oth) &&
                oth is BoxProfile other &&
                System.Math.Abs(Thickness - other.Thickness) < Tolerance &&
                System.Math.Abs(OuterRadius - other.OuterRadius) < Tolerance &&
                System.Math.Abs(InnerRadius - other.InnerRadius) < Tolerance)
            {
                return true;
            }
            return false;
        }

        public override string GetParamString()
        {
            // The order is width, depth, thickness, outer radius, inner radius, formatted with the
            // current culture.
            return $"{Width} {Depth} {Thickness} {OuterRadius} {InnerRadius}";
        }
    }
}
