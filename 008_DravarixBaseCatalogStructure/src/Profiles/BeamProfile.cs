/*
 * Builds the flat outline of an H-shaped section centred on the origin from width, depth, flange
 * thickness, web thickness and one fillet radius. The outline starts from three rectangles of
 * given half extents: the outer bound, the inner faces of the flanges, and the web faces at the
 * same height. It then adds four Radius arcs where the web meets the flanges, joined by straight
 * lines. As in the other profiles, the constructor stores the dimensions before building the
 * parts.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Base.Geometry;
using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// A profile resembling the shape of the letter H
    /// </summary>
    public class BeamProfile : AbstractProfile
    {
        public BeamProfile(Norm norm, string caption, double width, double depth, 
            double flangeThickness, double webThickness, double radius) : base(norm, caption, width, depth)
        {
            FlangeThickness = flangeThickness;
            WebThickness = webThickness;
            Radius = radius;
            Transformations = PointTransformation.CreateAllTransformations(Width / 2, Depth / 2).ToList();
            // This runs last because GetProfileParts reads all three dimensions set above.
            ProfileParts = GetProfileParts();
        }

        public double FlangeThickness { get; }
        public double WebThickness { get; }
        public double Radius { get; }

        public override IReadOnlyCollection<PointTransformation> Transformations { get; }
        public override ICollection<IProfilePart> ProfileParts { get; }

        private ICollection<IProfilePart> GetProfileParts()
        {
            var list = new List<IProfilePart>();
            double hw = Width / 2;
            double hd = Depth / 2;
            // The web spans x from -qWeb to qWeb; for example, a web thickness of 10 gives ±5.
            double qWeb = WebThickness / 2;
            var outer = R2Utils.CreateQuad(hw, hd);
            // inner keeps the full half width but lowers the height to the flanges' inner faces;
            // for example, depth 200 and flange 12 give hd 100 and an inner half height of 88.
            // webInner has that same height with the web's half width.
            var inner = R2Utils.CreateQuad(hw, hd - FlangeThickness);
            var webInner = R2Utils.CreateQuad(qWeb, hd - FlangeThickness);

            //bounding rectangle
            list.AddLine(outer[0], outer[1]);
            // Because outer and inner share hw, each outer[i] to inner[i] line is a flange end
            // edge, FlangeThickness long.
            list.AddLine(outer[2], outer[3]);
            list.AddLine(outer[0], inner[0]);
            list.AddLine(outer[1], inner[1]);
            list.AddLine(outer[2], inner[2]);
            list.AddLine(outer[3], inner[3]);

            //corner arcs
            var arcCorner0 = R2.CreateCircleSegment(webInner[0], webInner[2], inner[0], Radius);
            // Each arc is built about a corner of webInner, where a web face meets a flange inner
            // face, always using the single Radius.
            var arcCorner1 = R2.CreateCircleSegment(webInner[1], inner[1], webInner[3], Radius);
            var arcCorner2 = R2.CreateCircleSegment(webInner[2], inner[2], webInner[0], Radius);
            var arcCorner3 = R2.CreateCircleSegment(webInner[3], webInner[1], inner[3], Radius);

            list.Add(new CircleSegmentProfilePart(arcCorner0));
            list.Add(new CircleSegmentProfilePart(arcCorner1));
            list.Add(new CircleSegmentProfilePart(arcCorner2));
            list.Add(new CircleSegmentProfilePart(arcCorner3));

            // These lines run along the flange inner faces, from the flange tips to the start or
            // end of the adjacent arc.
            list.AddLine(inner[0], arcCorner0.EndPosition);
            list.AddLine(inner[1], arcCorner1.StartPosition);
            list.AddLine(inner[2], arcCorner2.StartPosition);
            list.AddLine(inner[3], arcCorner3.EndPosition);

            // The last two lines are the web faces, each joining an upper arc to the lower arc on
            // the same side.
            list.AddLine(arcCorner0.StartPosition, arcCorner2.EndPosition);
            list.AddLine(arcCorner1.EndPosition, arcCorner3.StartPosition);

            return list;
        }

        public override bool IsIdentical(IProfile oth)
        {
            // The result is true only if the base check passes, oth is a BeamProfile, and all
            // three dimensions differ by strictly less than Tolerance.
            if (base.IsIdentical(oth) &&
                oth is BeamProfile other && 
                System.Math.Abs(FlangeThickness - other.FlangeThickness) < Tolerance &&
                System.Math.Abs(WebThickness - other.WebThickness) < Tolerance &&
                System.Math.Abs(Radius - other.Radius) < Tolerance)
            {
                return true;
            }
            return false;
        }

        public override string GetParamString()
        {
            // The order is width, depth, flange, web, radius, formatted with the current culture.
            return $"{Width} {Depth} {FlangeThickness} {WebThickness} {Radius}";
        }
    }
}
