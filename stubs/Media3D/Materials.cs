// Stand-in for WPF's Material, DiffuseMaterial, SpecularMaterial, MaterialGroup and MaterialCollection
// (System.Windows.Media.Media3D in PresentationCore, which Mono lacks): plain holders of the brushes
// and values this program sets and reads; nothing is rendered.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Windows.Media.Media3D
{
    public abstract class Material
    {
    }

    public sealed class DiffuseMaterial : Material
    {
        public DiffuseMaterial(Brush brush) => Brush = brush;

        public Brush Brush { get; set; }
    }

    public sealed class SpecularMaterial : Material
    {
        public SpecularMaterial(Brush brush, double specularPower)
        {
            Brush = brush;
            SpecularPower = specularPower;
        }

        public Brush Brush { get; set; }

        public double SpecularPower { get; set; }
    }

    public sealed class MaterialGroup : Material
    {
        public MaterialCollection Children { get; set; } = new MaterialCollection(new Material[0]);
    }

    public sealed class MaterialCollection : Collection<Material>
    {
        public MaterialCollection(IEnumerable<Material> collection) : base(new List<Material>(collection))
        {
        }
    }
}
