/*
 * Builds an axis-aligned box as six flat quadrilateral faces around an anchor. Each of the eight
 * corners is numbered 0 to 7: bit 1 picks the X side, bit 2 the Y side and bit 4 the Z side. A set
 * bit means plus half the side length along that anchor axis, and a clear bit means minus half.
 * Each face lists four corner numbers, and all its vertices share that face's normal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Csg;

namespace Dravarix.Habitus.Primitives.Solids
{
    internal sealed class CubeBuilder
    {
        private readonly Anchor Center;
        private readonly double XDiameter;
        private readonly double YDiameter;
        private readonly double ZDiameter;

        public CubeBuilder(Anchor center, double xDiameter, double yDiameter, double zDiameter)
        {
            // A null anchor is rejected here, so the later uses of Center.Position and
            // Center.Orientation can rely on it.
            Center = center ?? throw new ArgumentNullException();
            XDiameter = xDiameter;
            YDiameter = yDiameter;
            ZDiameter = zDiameter;
        }

        public Solid Make()
        {
            return new Solid(GetPolygons());
        }

        private IList<Polygon> GetPolygons()
        {
            var ret = new List<Polygon>();
            // Corner 5 (binary 101), for example, is +X, -Y, +Z.
            var allNodes = new List<int[]>()
            {
                new int[] {0, 4, 6, 2}, // left: Xlo
				new int[] {1, 3, 7, 5}, // right: Xhi
				new int[] {0, 1, 5, 4}, // front: Ylo
				new int[] {2, 6, 7, 3}, // back: Yhi
				new int[] {0, 2, 3, 1}, // botom: Zlo
				new int[] {4, 5, 7, 6}, // top: Zhi
			};
            var allNormals = new Vector3DCollection()
            {
                      -Center.Orientation.X,
                       Center.Orientation.X,
                      -Center.Orientation.Y,
                       Center.Orientation.Y,
                      -Center.Orientation.Z,
                       Center.Orientation.Z,
            };
            // Faces and normals are paired by index, so the two lists must stay in the same order.
            for (int i = 0; i < allNormals.Count; ++i)
                ret.Add(GetPolygon(allNodes[i], allNormals[i]));
            return ret;
        }

        private Polygon GetPolygon(int[] nodes, Vector3D normal)
        {
            var vertices = new List<Vertex>();
            foreach (var n in nodes)
            {
                Point3D p = Center.Position;
                // The diameters are full side lengths, so each corner lies half of one away from
                // the center on each axis.
                p += 0.5 * XDiameter * ((n & 1) > 0 ? 1 : -1) * Center.Orientation.X;
                p += 0.5 * YDiameter * ((n & 2) > 0 ? 1 : -1) * Center.Orientation.Y;
                p += 0.5 * ZDiameter * ((n & 4) > 0 ? 1 : -1) * Center.Orientation.Z;
                vertices.Add(new Vertex(p, normal));
            }
            return new Polygon(vertices);
        }
    }
}
