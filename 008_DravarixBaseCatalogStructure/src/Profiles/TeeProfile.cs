/*
 * Builds a tee section outline: a flange spanning the full width with FlangeThickness, a web of
 * WebThickness, and two fillets of Radius joining them. The constructor stores the dimensions and
 * precomputes the eight mirror and axis-swap transformations around half the width and depth. It
 * then builds the outline from lines and circle segments. IsIdentical and GetParamString add
 * flange, web and radius to the base width and depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    public class TeeProfile : AbstractProfile
    {
        public TeeProfile(Norm norm, string caption, double width, double depth, double flangeThickness,
                              double webThickness, double radius) : base(norm, caption, width, depth)
        {
            FlangeThickness = flangeThickness;
            WebThickness = webThickness;
            Radius = radius;
            Transformations = PointTransformation.CreateAllTransformations(Width / 2, Depth / 2).ToList();
            // Must follow the assignments above, since GetProfileParts reads the thicknesses and
            // radius.
            ProfileParts = GetProfileParts();
        }

        public double FlangeThickness { get; }
        public double WebThickness { get; }
        public double Radius { get; }
        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override ICollection<IProfilePart> ProfileParts { get; }

        private ICollection<IProfilePart> GetProfileParts()
        {
            var profileParts = new List<IProfilePart>();
            double halfWidth = Width / 2D;
            double halfDepth = Depth / 2D;
            double halfWebThickness = WebThickness / 2D;
            var upperPair = R2Utils.CreateUpperPair(halfWidth, halfDepth);
            // Both structure pairs sit at halfDepth − FlangeThickness: B at the full half width
            // and S at half the web thickness, which is where the web meets the flange.
            var structureLowerPairB = R2Utils.CreateUpperPair(halfWidth, halfDepth - FlangeThickness);
            var structureLowerPairS = R2Utils.CreateUpperPair(halfWebThickness, halfDepth - FlangeThickness);
            var smallLowerPair = R2Utils.CreateLowerPair(halfWebThickness, halfDepth);


            profileParts.AddLine(upperPair[0], upperPair[1]); // upper
            profileParts.AddLine(upperPair[0], structureLowerPairB[0]); // flange left
            profileParts.AddLine(upperPair[1], structureLowerPairB[1]); // flange right
            profileParts.AddLine(smallLowerPair[0], smallLowerPair[1]); // bottom

            // Each fillet takes a web-flange corner from S together with its neighbouring
            // web-bottom and flange-underside corners.
            var circle1 = R2.CreateCircleSegment(structureLowerPairS[0], smallLowerPair[0], structureLowerPairB[0], Radius);
            var circle2 = R2.CreateCircleSegment(structureLowerPairS[1], structureLowerPairB[1], smallLowerPair[1], Radius);
            profileParts.Add(new CircleSegmentProfilePart(circle1));
            profileParts.Add(new CircleSegmentProfilePart(circle2));
            // Edges end at arc positions rather than at the corners in S, so the straight sides
            // stop where the fillets start.
            profileParts.AddLine(structureLowerPairB[0], circle1.EndPosition);
            profileParts.AddLine(structureLowerPairB[1], circle2.StartPosition);
            profileParts.AddLine(smallLowerPair[0], circle1.StartPosition);
            profileParts.AddLine(smallLowerPair[1], circle2.EndPosition);
            return profileParts;
        }

        public override bool IsIdentical(IProfile oth)
        {
            if (base.IsIdentical(oth) && oth is TeeProfile otherTee)
            {
                if (Math.Abs(FlangeThickness - otherTee.FlangeThickness) < Tolerance && 
                    Math.Abs(WebThickness - otherTee.WebThickness) < Tolerance)
                {
                    return Math.Abs(Radius - otherTee.Radius) < Tolerance;
                }
            }
            return false;
        }

        /// <summary>
        /// Space-separated width, depth, flange, web and radius in current-culture number format.
        /// </summary>
        public override string GetParamString()
        {
            return $"{Width} {Depth} {FlangeThickness} {WebThickness} {Radius}";
        }
    }
}
