/*
 * Builds a faceted cone frustum as a Solid by sampling both circles at the same angles in the
 * plane of the orientation's X and Y axes, joining neighbouring samples into side quads and
 * closing both ends. TorusBuilder.Face orders each face's corners by its vertex normals, and faces
 * it returns as null are dropped.
 */
namespace Dravarix.Habitus.Primitives.Solids
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Media3D;
    using Dravarix.Habitus.Csg;
    using Dravarix.Habitus.Geometry;
    using Dravarix.Habitus.Model.Primitives;

    /// <summary>A cone between two circles at right angles to the A axis, the top one moved along B.</summary>
    internal static class SnoutBuilder
    {
        public static Solid Make(SnoutData data, int numSideFaces)
        {
            var axes = data.Orientation;
            var bottom = new Point3D[numSideFaces];
            var top = new Point3D[numSideFaces];
            var normals = new Vector3D[numSideFaces];
            for (int i = 0; i < numSideFaces; i++)
            {
                // With 4 side faces the angles are 0, 90, 180 and 270 degrees, so corner i on both
                // circles shares one radial direction.
                var angle = 2 * Math.PI * i / numSideFaces;
                var radial = (Math.Cos(angle) * axes.X) + (Math.Sin(angle) * axes.Y);
                var tangent = (Math.Cos(angle) * axes.Y) - (Math.Sin(angle) * axes.X);
                bottom[i] = data.BottomCenter + (0.5 * data.BottomDiameter * radial);
                top[i] = data.TopCenter + (0.5 * data.TopDiameter * radial);
                // The cross product of the circle's tangent and the slant edge is at right angles
                // to both.
                normals[i] = Vector3D.CrossProduct(tangent, top[i] - bottom[i]).Normalized();
            }

            var polygons = new List<Polygon?>();
            for (int i = 0; i < numSideFaces; i++)
            {
                var k = (i + 1) % numSideFaces;
                polygons.Add(TorusBuilder.Face(new List<Vertex>
                {
                    new Vertex(bottom[i], normals[i]), new Vertex(bottom[k], normals[k]),
                    new Vertex(top[k], normals[k]), new Vertex(top[i], normals[i]),
                }));
            }

            polygons.Add(TorusBuilder.Face(bottom.Select(p => new Vertex(p, -axes.Z)).ToList()));
            polygons.Add(TorusBuilder.Face(top.Select(p => new Vertex(p, axes.Z)).ToList()));
            // A zero top diameter collapses the top loop to one point, so its cap comes back null
            // and is filtered out here.
            return new Solid(polygons.Where(p => p != null).ToList()!);
        }
    }
}
