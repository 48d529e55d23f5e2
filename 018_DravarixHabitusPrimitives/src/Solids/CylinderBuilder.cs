/*
 * Approximates a cylinder around the anchor's Z axis with a ring of numSideFaces points at each
 * end. The ends sit half the height below and above data.Center in anchor coordinates. The result
 * is a top cap, a bottom cap and one quad per side step, collected into a list by Make.
 */
using Dravarix.Habitus.Csg;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Primitives.Solids
{
    internal static class CylinderBuilder
    {
        public static Solid Make(CylinderData data, Int32 numSideFaces = 16)
        {
            return new Solid(GetPolygons(data, numSideFaces).ToList());
        }

        private static IEnumerable<Polygon> GetPolygons(CylinderData data, Int32 numSideFaces)
        {
            Vertex[] topOutVertices = new Vertex[numSideFaces];
            Vertex[] bottomOutVertices = new Vertex[numSideFaces];

            var anchor = new Anchor(data.Center, data.Orientation);
            Double height = data.Height;
            Double diameter = data.Diameter;

            for (Int32 i = 0; i < numSideFaces; ++i)
            {
                // With 72 side faces, each step is 2π/72, which is 5 degrees.
                Double angle = (2 * Math.PI * i) / numSideFaces;

                Double sin = Math.Sin(angle);
                Double cos = Math.Cos(angle);

                // Side vertices carry the radial direction as their normal, so neighbouring side
                // faces share normals along their edges, while the caps get flat normals.
                Vector3D outDir = cos * anchor.Orientation.X + sin * anchor.Orientation.Y;

                Point3D outBase = anchor.LocalToGlobal(new Point3D(0.5 * diameter * cos, 0.5 * diameter * sin, -0.5 * height));
                Point3D outTop = anchor.LocalToGlobal(new Point3D(0.5 * diameter * cos, 0.5 * diameter * sin, 0.5 * height));

                topOutVertices[i] = new Vertex(outTop, outDir);
                bottomOutVertices[i] = new Vertex(outBase, outDir);
            }

            //top polygon
            Vector3D norm = anchor.Orientation.Z;
            yield return new Polygon(topOutVertices.Select(v => new Vertex(v.Position, norm)).ToList());

            //bottom polygon
            Vector3D inNorm = -norm;
            // The bottom ring is reversed so that its winding runs opposite to the top cap,
            // matching its inward-pointing inNorm.
            yield return new Polygon(bottomOutVertices.Reverse().Select(v => new Vertex(v.Position, inNorm)).ToList());

            for (Int32 i = 0; i < numSideFaces; ++i)
            {
                // The modulo wraps the last side face back to vertex 0, which closes the ring.
                Int32 nextIndex = (i + 1) % numSideFaces;

                var bottomFacePolygon = new List<Vertex>() { bottomOutVertices[i], bottomOutVertices[nextIndex], topOutVertices[nextIndex], topOutVertices[i] };

                yield return new Polygon(bottomFacePolygon);
            }
        }
    }
}
