using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Primitives;

namespace Dravarix.Habitus.Csg
{
    /// <summary>
    /// A flat convex face of a <see cref="Solid"/>. Its corners run counter-clockwise seen from outside,
    /// so that its plane's normal points out of the solid.
    /// </summary>
    public sealed class Polygon
    {
        public IList<Vertex> Vertices { get; }

        /// <summary>The material and construction the face belongs to, as the painter set them.</summary>
        public SolidPainter.PolygonState? SharedState { get; internal set; }

        internal Plane Plane { get; }

        public Polygon(IList<Vertex> vertices)
            : this(vertices, null)
        {
        }

        internal Polygon(IList<Vertex> vertices, SolidPainter.PolygonState? sharedState)
        {
            Vertices = vertices ?? throw new System.ArgumentNullException(nameof(vertices));
            SharedState = sharedState;
            Plane = Plane.Through(vertices);
        }

        internal Polygon Flipped()
            => new Polygon(Vertices.Reverse().Select(v => v.Flipped()).ToList(), SharedState);

        internal Polygon TransformedBy(Matrix3D matrix)
            => new Polygon(Vertices.Select(v => v.TransformedBy(matrix)).ToList(), SharedState);
    }

    /// <summary>An oriented plane: the points p with Normal·p = Offset, its front the side Normal points to.</summary>
    internal sealed class Plane
    {
        /// <summary>How far off the plane a point may lie and still count as on it.</summary>
        private const double Epsilon = 1e-5;

        private const int Coplanar = 0;
        private const int Front = 1;
        private const int Back = 2;
        private const int Spanning = 3;

        public Vector3D Normal { get; }

        public double Offset { get; }

        private Plane(Vector3D normal, double offset)
        {
            Normal = normal;
            Offset = offset;
        }

        /// <summary>The plane of the corners, by Newell's sum over all edges, so collinear corners do not matter.</summary>
        public static Plane Through(IList<Vertex> vertices)
        {
            var normal = new Vector3D();
            var center = new Vector3D();
            for (int i = 0; i < vertices.Count; i++)
            {
                var p = vertices[i].Position;
                var q = vertices[(i + 1) % vertices.Count].Position;
                normal += new Vector3D((p.Y - q.Y) * (p.Z + q.Z), (p.Z - q.Z) * (p.X + q.X), (p.X - q.X) * (p.Y + q.Y));
                center += new Vector3D(p.X, p.Y, p.Z);
            }

            if (normal.LengthSquared > 0)
            {
                normal.Normalize();
            }

            return new Plane(normal, Vector3D.DotProduct(normal, center) / System.Math.Max(1, vertices.Count));
        }

        public Plane Flipped() => new Plane(-Normal, -Offset);

        private double DistanceTo(Point3D p) => (Normal.X * p.X) + (Normal.Y * p.Y) + (Normal.Z * p.Z) - Offset;

        /// <summary>
        /// Sorts <paramref name="polygon"/> into the lists by the side of this plane it lies on; one that
        /// crosses the plane is cut in two.
        /// </summary>
        public void Split(Polygon polygon, List<Polygon> coplanarFront, List<Polygon> coplanarBack, List<Polygon> front, List<Polygon> back)
        {
            var kinds = new int[polygon.Vertices.Count];
            var kind = Coplanar;
            for (int i = 0; i < kinds.Length; i++)
            {
                var distance = DistanceTo(polygon.Vertices[i].Position);
                kinds[i] = distance < -Epsilon ? Back : distance > Epsilon ? Front : Coplanar;
                kind |= kinds[i];
            }

            switch (kind)
            {
                case Coplanar:
                    (Vector3D.DotProduct(Normal, polygon.Plane.Normal) > 0 ? coplanarFront : coplanarBack).Add(polygon);
                    break;
                case Front:
                    front.Add(polygon);
                    break;
                case Back:
                    back.Add(polygon);
                    break;
                default:
                    var f = new List<Vertex>();
                    var b = new List<Vertex>();
                    for (int i = 0; i < kinds.Length; i++)
                    {
                        int j = (i + 1) % kinds.Length;
                        var vi = polygon.Vertices[i];
                        var vj = polygon.Vertices[j];
                        if (kinds[i] != Back)
                        {
                            f.Add(vi);
                        }

                        if (kinds[i] != Front)
                        {
                            b.Add(vi);
                        }

                        if ((kinds[i] | kinds[j]) == Spanning)
                        {
                            var t = -DistanceTo(vi.Position) / Vector3D.DotProduct(Normal, vj.Position - vi.Position);
                            var v = vi.Interpolate(vj, t);
                            f.Add(v);
                            b.Add(v);
                        }
                    }

                    if (f.Count >= 3)
                    {
                        front.Add(new Polygon(f, polygon.SharedState));
                    }

                    if (b.Count >= 3)
                    {
                        back.Add(new Polygon(b, polygon.SharedState));
                    }

                    break;
            }
        }
    }
}
