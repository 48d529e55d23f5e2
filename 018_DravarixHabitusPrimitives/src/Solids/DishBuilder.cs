/*
 * Builds a dish as a solid of revolution. Make chooses a spherical cap or a half-ellipsoid. Each
 * variant samples a profile from apex to rim, closes it with a flat base and revolves it a full
 * turn through TorusBuilder.MantlePolygons. The result is then placed with an Anchor.
 */
namespace Dravarix.Habitus.Primitives.Solids
{
    using System;
    using System.Linq;
    using Dravarix.Habitus.Csg;
    using Dravarix.Habitus.Model.Primitives;
    using Dravarix.Habitus.Geometry;

    internal static class DishBuilder
    {
        public static Solid Make(DishData data, int numSideFaces = 16, int numHeightSections = 8)
        {
            if (data.IsShpereSegment)
            {
                return MakeSphereSegment(data, numSideFaces, numHeightSections);
            }
            return MakeEllipsoidalSegment(data, numSideFaces, numHeightSections);
        }

        private static Solid MakeSphereSegment(DishData data, int numSideFaces, int numHeightSections)
        {
            var height = data.Height;
            // A non-positive height gives an empty Solid, and it also keeps zero out of the
            // division by height below.
            if (height <= 0)
            {
                return new Solid();
            }
            var radius = data.Diameter / 2;
            // The sphere radius comes from r² = h(2R − h): a diameter of 8 and a height of 2 give
            // r = 4 and R = (2 + 16/2)/2 = 5.
            var R = (height + radius * radius / height) / 2;
            // dPhi is the polar angle from apex to rim. For R = 5 and h = 2, sin theta = 0.6, so
            // the rim lands at (4, 3), where y = R − h.
            var theta = Math.Asin(1 - height / R);
            var dPhi = Math.PI / 2 - theta;
            var points = new Point2D[numHeightSections + 3];
            var normals = new Vector2D[numHeightSections + 3];
            for (var i = 0; i <= numHeightSections; i++)
            {
                var phi = i * dPhi / numHeightSections;
                var cos = Math.Cos(phi);
                var sin = Math.Sin(phi);
                points[i] = new Point2D(R * sin, R * cos);
                normals[i] = new Vector2D(sin, cos);
            }
            var lastPosition = points[numHeightSections];
            // The rim point repeats with a downward normal so the base edge stays sharp instead of
            // blending with the cap; the point on the axis closes the base disc.
            points[numHeightSections + 1] = lastPosition;
            points[numHeightSections + 2] = new Point2D(0, lastPosition.Y);
            normals[numHeightSections + 1] = new Vector2D(0, -1);
            normals[numHeightSections + 2] = new Vector2D(0, -1);
            // Profile y = 0 is the sphere centre, so the origin shifts by h − R along the axis to
            // put the base at BottomCenter.
            var anchor = new Anchor(data.BottomCenter.OffsetBy(data.Axis, height - R), data.Orientation);
            var solid = new Solid(TorusBuilder.MantlePolygons(points, normals, 2 * Math.PI, numSideFaces, true).ToList());
            solid.TransformBy(anchor.Matrix);
            return solid;
        }

        private static Solid MakeEllipsoidalSegment(DishData data, int numSideFaces, int numHeightSections)
        {
            var a = data.Diameter / 2;
            var b = data.Height;
            if (a <= 0 || b <= 0)
            {
                return new Solid();
            }
            var points = new Point2D[numHeightSections + 3];
            var normals = new Vector2D[numHeightSections + 3];
            // phi spans a quarter turn, from the apex (0, b) to the rim (a, 0), so the base lies
            // on y = 0 and the anchor needs no shift.
            var dPhi = Math.PI / 2;
            for (var i = 0; i <= numHeightSections; i++)
            {
                var phi = i * dPhi / numHeightSections;
                // The ellipse normal is parallel to (b·sin φ, a·cos φ). For a = 2, b = 1 and φ =
                // π/4, the point is (1.41, 0.71) and theta ≈ 0.46 rad.
                var theta = Math.Atan2(b * Math.Sin(phi), a * Math.Cos(phi));
                points[i] = new Point2D(a * Math.Sin(phi), b * Math.Cos(phi));
                normals[i] = new Vector2D(Math.Sin(theta), Math.Cos(theta));
            }
            var lastPosition = points[numHeightSections];
            points[numHeightSections + 1] = lastPosition;
            points[numHeightSections + 2] = new Point2D(0, lastPosition.Y);
            normals[numHeightSections + 1] = new Vector2D(0, -1);
            normals[numHeightSections + 2] = new Vector2D(0, -1);
            var anchor = new Anchor(data.BottomCenter, data.Orientation);
            var solid = new Solid(TorusBuilder.MantlePolygons(points, normals, 2 * Math.PI, numSideFaces, true).ToList());
            solid.TransformBy(anchor.Matrix);
            return solid;
        }
    }
}
