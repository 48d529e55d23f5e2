using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Primitives;

namespace Dravarix.Habitus.Csg
{
    /// <summary>
    /// A solid bounded by flat <see cref="Polygon"/> faces. Union and difference are worked out with
    /// binary space partitioning trees of the faces.
    /// </summary>
    public sealed class Solid
    {
        public IList<Polygon> Polygons { get; private set; }

        /// <summary>A solid with the faces <paramref name="polygons"/>, or an empty one for null.</summary>
        public Solid(IList<Polygon>? polygons = null)
        {
            Polygons = polygons?.ToList() ?? new List<Polygon>();
        }

        /// <summary>Moves every face by <paramref name="matrix"/>.</summary>
        public void TransformBy(Matrix3D matrix)
        {
            Polygons = Polygons.Select(p => p.TransformedBy(matrix)).ToList();
        }

        public void SetPolygonSharedState(SolidPainter.PolygonState state)
        {
            foreach (var polygon in Polygons)
            {
                polygon.SharedState = state;
            }
        }

        /// <summary>The space in this solid or in <paramref name="other"/>.</summary>
        public Solid Union(Solid other)
        {
            var a = new Node(Polygons);
            var b = new Node(other.Polygons);
            a.ClipTo(b);
            b.ClipTo(a);
            b.Invert();
            b.ClipTo(a);
            b.Invert();
            a.Build(b.AllPolygons());
            return new Solid(a.AllPolygons());
        }

        /// <summary>The space in this solid and not in <paramref name="other"/>.</summary>
        public Solid Substract(Solid other)
        {
            var a = new Node(Polygons);
            var b = new Node(other.Polygons);
            a.Invert();
            a.ClipTo(b);
            b.ClipTo(a);
            b.Invert();
            b.ClipTo(a);
            b.Invert();
            a.Build(b.AllPolygons());
            a.Invert();
            return new Solid(a.AllPolygons());
        }

        /// <summary>A node of a BSP tree: the faces in its plane, and the trees in front of and behind it.</summary>
        private sealed class Node
        {
            private Plane? Plane;
            private Node? Front;
            private Node? Back;
            private List<Polygon> Polygons = new List<Polygon>();

            public Node(IEnumerable<Polygon> polygons)
            {
                Build(polygons.ToList());
            }

            /// <summary>Turns solid space into empty space and back.</summary>
            public void Invert()
            {
                Polygons = Polygons.Select(p => p.Flipped()).ToList();
                Plane = Plane?.Flipped();
                Front?.Invert();
                Back?.Invert();
                (Front, Back) = (Back, Front);
            }

            /// <summary>The parts of <paramref name="polygons"/> that lie outside the solid of this tree.</summary>
            private List<Polygon> Clip(List<Polygon> polygons)
            {
                if (Plane == null)
                {
                    return polygons.ToList();
                }

                var front = new List<Polygon>();
                var back = new List<Polygon>();
                foreach (var polygon in polygons)
                {
                    Plane.Split(polygon, front, back, front, back);
                }

                front = Front != null ? Front.Clip(front) : front;
                back = Back != null ? Back.Clip(back) : new List<Polygon>();
                front.AddRange(back);
                return front;
            }

            /// <summary>Removes the faces of this tree that lie inside the solid of <paramref name="other"/>.</summary>
            public void ClipTo(Node other)
            {
                Polygons = other.Clip(Polygons);
                Front?.ClipTo(other);
                Back?.ClipTo(other);
            }

            public List<Polygon> AllPolygons()
            {
                var result = Polygons.ToList();
                result.AddRange(Front?.AllPolygons() ?? new List<Polygon>());
                result.AddRange(Back?.AllPolygons() ?? new List<Polygon>());
                return result;
            }

            public void Build(List<Polygon> polygons)
            {
                if (polygons.Count == 0)
                {
                    return;
                }

                Plane ??= polygons[0].Plane;
                var front = new List<Polygon>();
                var back = new List<Polygon>();
                foreach (var polygon in polygons)
                {
                    Plane.Split(polygon, Polygons, Polygons, front, back);
                }

                if (front.Count > 0)
                {
                    (Front ??= new Node(new Polygon[0])).Build(front);
                }

                if (back.Count > 0)
                {
                    (Back ??= new Node(new Polygon[0])).Build(back);
                }
            }
        }
    }
}
