/*
 * Builds a channel section outline from its overall size, flange and web thicknesses and radii.
 * The constructor records the dimensions and precomputes the eight mirror and axis-swap
 * transformations, shifted by half the width and depth. It then builds the outline from straight
 * lines plus two circle-segment fillets. IsIdentical and GetParamString cover all four extra
 * dimensions on top of the base width and depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public class ChannelProfile : AbstractProfile
    {
        public ChannelProfile(Norm norm, string caption, double width, double depth, double flangeThickness,
                              double webThickness, double cornerRadius, double endRadius) : base(norm, caption, width, depth)
        {
            FlangeThickness = flangeThickness;
            WebThickness = webThickness;
            CornerRadius = cornerRadius;
            EndRadius = endRadius;
            Transformations = PointTransformation.CreateAllTransformations(Width / 2, Depth / 2).ToList();
            // Must run after the thickness and radius assignments above, because GetProfileParts
            // reads them.
            ProfileParts = GetProfileParts();
        }

        public double FlangeThickness { get; }
        public double WebThickness { get; }
        public double CornerRadius { get; }
        public double EndRadius { get; }
        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override ICollection<IProfilePart> ProfileParts { get; }

        private ICollection<IProfilePart> GetProfileParts()
        {
            var profileParts = new List<IProfilePart>();
            double halfProfileWidth = Width / 2D;
            double halfProfileDepth = Depth / 2D;
            var smallLeftPair = R2Utils.CreateLeftPair(halfProfileWidth, halfProfileDepth);
            var smallRightPair = R2Utils.CreateRightPair(halfProfileWidth, halfProfileDepth);
            // The inner left pair is inset by WebThickness across and by FlangeThickness in depth,
            // while bigRightPair keeps the full half width and is inset only in depth.
            var bigLeftPair = R2Utils.CreateLeftPair(halfProfileWidth - WebThickness, halfProfileDepth - FlangeThickness);
            var bigRightPair = R2Utils.CreateRightPair(halfProfileWidth, halfProfileDepth - FlangeThickness);

            profileParts.AddLine(smallLeftPair[0], smallLeftPair[1]);
            profileParts.AddLine(smallLeftPair[0], smallRightPair[0]);
            profileParts.AddLine(smallLeftPair[1], smallRightPair[1]);
            profileParts.AddLine(smallRightPair[0], bigRightPair[0]); // flange upper right
            profileParts.AddLine(smallRightPair[1], bigRightPair[1]); // flange lower right
            // Each fillet is built from an inner corner point, its two neighbouring corners and
            // CornerRadius: circle1 rounds the corner at bigLeftPair[0], circle2 the one at
            // bigLeftPair[1].
            var circle1 = R2.CreateCircleSegment(bigLeftPair[0], bigRightPair[0], bigLeftPair[1], CornerRadius);
            var circle2 = R2.CreateCircleSegment(bigLeftPair[1], bigLeftPair[0], bigRightPair[1], CornerRadius);
            profileParts.Add(new CircleSegmentProfilePart(circle1));
            profileParts.Add(new CircleSegmentProfilePart(circle2));
            // The inner edges run to the arc start and end positions rather than to the corner
            // points, so the straight edges stop where the fillets begin and the last line bridges
            // the two arcs.
            profileParts.AddLine(bigRightPair[0], circle1.StartPosition);
            profileParts.AddLine(bigRightPair[1], circle2.EndPosition);
            profileParts.AddLine(circle1.EndPosition, circle2.StartPosition);
            return profileParts;
        }

        public override bool IsIdentical(IProfile oth)
        {
            if (base.IsIdentical(oth) && oth is ChannelProfile otherC)
            {
                if (Math.Abs(FlangeThickness - otherC.FlangeThickness) < Tolerance && 
                    Math.Abs(WebThickness - otherC.WebThickness) < Tolerance && 
                    Math.Abs(CornerRadius - otherC.CornerRadius) < Tolerance)
                {
                    return Math.Abs(EndRadius - otherC.EndRadius) < Tolerance;
                }
            }
            return false;
        }
        /// <summary>
        /// Space-separated in the fixed order width, depth, flange, web, corner radius, end radius,
        /// each formatted with the current culture.
        /// </summary>
        public override string GetParamString()
        {
            return $"{Width} {Depth} {FlangeThickness} {WebThickness} {CornerRadius} {EndRadius}";
        }
    }
}
