/*
 * Builds the flat outline of an L-shaped section centred on the origin, made of three circle
 * segments joined by straight lines. The constructor stores the thicknesses and radii first, then
 * derives the point transformations from the half extents, and then builds the outline parts. This
 * order matters because the outline is computed from those stored dimensions. IsIdentical compares
 * the base data and then each of the four extra dimensions within Tolerance. GetParamString writes
 * the same dimensions as space-separated text.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// A profile resembling the shape of the letter L
    /// </summary>
    public class AngleProfile : AbstractProfile
    {
        /// <summary>
        /// Creates a L-like profile.
        /// </summary>
        /// <param name="norm">The norm.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="width">The w-dimension.</param>
        /// <param name="depth">The h-dimension.</param>
        /// <param name="flangeThickness">The t1-dimension.</param>
        /// <param name="cornerRadius">The r1-dimension.</param>
        /// <param name="endRadius">The r2-dimension.</param>
        /// <param name="webThickness">The t2-dimension.</param>
        public AngleProfile(Norm norm, string caption, double width, double depth,
            double flangeThickness, double cornerRadius, double endRadius, double? webThickness = null)
            : base(norm, caption, width, depth)
        {
            FlangeThickness = flangeThickness;
            // If webThickness is null, both thicknesses get the flange value; for example,
            // flangeThickness 8 with no web value gives 8 and 8.
            WebThickness = webThickness ?? flangeThickness;
            CornerRadius = cornerRadius;
            EndRadius = endRadius;
            // Width and Depth are set by the base constructor, so halving them here already gives
            // the outline's half extents.
            Transformations = PointTransformation.CreateAllTransformations(Width / 2, Depth / 2).ToList();
            // This must stay after the four assignments above: GetProfileParts reads them, and
            // they would still be 0 if it ran earlier.
            ProfileParts = GetProfileParts();
        }

        /// <summary>
        /// The flange thickness. (t1)
        /// </summary>
        public double FlangeThickness { get; }

        /// <summary>
        /// The web thickness. (t2)
        /// </summary>
        public double WebThickness { get; }

        /// <summary>
        /// The corner inner radius (r1). Can be interpreted as
        /// distance from edge.
        /// </summary>
        public double CornerRadius { get; }

        /// <summary>
        /// The corner outer radius (r2).
        /// </summary>
        public double EndRadius { get; }

        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override ICollection<IProfilePart> ProfileParts { get; }

        private ICollection<IProfilePart> GetProfileParts()
        {
            var list = new List<IProfilePart>();

            // Half extents place the outline so that x runs from -hw to hw and y from -hd to hd;
            // for example, width 100 and depth 60 give hw 50 and hd 30.
            double hw = Width / 2;
            double hd = Depth / 2;

            var bl = new R2Position(-hw, -hd);

            // With 100 x 60, t1 8 and t2 6, these points are (-42,-30), (-42,24), (50,24), (50,30)
            // and (-50,30). One leg fills x from -50 to -42, and the other fills y from 24 to 30.
            var topLeftOuter = new R2Position(-hw + FlangeThickness, -hd);
            var topLeftInner = new R2Position(-hw + FlangeThickness, hd - WebThickness);
            var topRightInner = new R2Position(hw, hd - WebThickness);
            var topRight = new R2Position(hw, hd);
            var br = new R2Position(-hw, hd);

            // The two EndRadius arcs are built about the two leg tips, (-42,-30) and (50,24) in
            // the example. The CornerRadius arc is built about (-42,24), where the inner faces of
            // the legs meet.
            var arcEnd = R2.CreateCircleSegment(topLeftOuter, topLeftInner, bl, EndRadius);
            var arcCorner = R2.CreateCircleSegment(topLeftInner, topLeftOuter, topRightInner, CornerRadius);
            var arcEnd2 = R2.CreateCircleSegment(topRightInner, topRight, topLeftInner, EndRadius);

            list.Add(new CircleSegmentProfilePart(arcEnd));
            list.Add(new CircleSegmentProfilePart(arcCorner));
            list.Add(new CircleSegmentProfilePart(arcEnd2));

            // These lines join the arc ends to each other and to the corner points, closing the
            // contour. The last two lines are the straight outer edges br to bl and topRight to
            // br.
            list.AddLine(bl, arcEnd.EndPosition);
            list.AddLine(arcEnd.StartPosition, arcCorner.StartPosition);

            list.AddLine(arcEnd2.EndPosition, arcCorner.EndPosition);
            list.AddLine(topRight, arcEnd2.StartPosition);
            list.AddLine(topRight, br);
            list.AddLine(br, bl);

            return list;
        }

        public override bool IsIdentical(IProfile oth)
        {
            // The result is true only if the base check passes, oth is an AngleProfile, and every
            // dimension differs by strictly less than Tolerance.
            if (
                base.IsIdentical(oth) &&
                oth is AngleProfile other &&
                System.Math.Abs(FlangeThickness - other.FlangeThickness) < Tolerance &&
                System.Math.Abs(WebThickness - other.WebThickness) < Tolerance &&
                System.Math.Abs(CornerRadius - other.CornerRadius) < Tolerance &&
                System.Math.Abs(EndRadius - other.EndRadius) < Tolerance)
            {
                return true;
            }
            return false;
        }

        public override string GetParamString()
        {
            // The order is width, depth, flange, web, corner radius, end radius. The web value is
            // written even when it was defaulted from the flange. Doubles are formatted with the
            // current culture.
            return $"{Width} {Depth} {FlangeThickness} {WebThickness} {CornerRadius} {EndRadius}";
        }
    }
}
