using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Csg
{
    /// <summary>A corner of a <see cref="Polygon"/>: its position and the surface normal there, for shading.</summary>
    public sealed class Vertex
    {
        public Point3D Position { get; }

        public Vector3D Normal { get; }

        public Vertex(Point3D position, Vector3D normal)
        {
            Position = position;
            Normal = normal;
        }

        internal Vertex Flipped() => new Vertex(Position, -Normal);

        /// <summary>The vertex a fraction <paramref name="t"/> of the way to <paramref name="other"/>.</summary>
        internal Vertex Interpolate(Vertex other, double t)
            => new Vertex(Position + ((other.Position - Position) * t), Normal + ((other.Normal - Normal) * t));

        internal Vertex TransformedBy(Matrix3D matrix)
        {
            var normal = matrix.Transform(Normal);
            if (normal.LengthSquared > 0)
            {
                normal.Normalize();
            }

            return new Vertex(matrix.Transform(Position), normal);
        }

        public override string ToString() => $"{Position} normal {Normal}";
    }
}
