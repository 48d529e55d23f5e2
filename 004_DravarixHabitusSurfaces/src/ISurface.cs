/*
 * Defines named surfaces that pair a WPF material with a flat System.Drawing color. ColorSurface
 * groups its materials into one MaterialGroup and keeps the first diffuse one for GetColor.
 * CoatColorSurface and ShinyColorSurface only choose which diffuse and specular materials to pass
 * to it.
 */
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Surfaces
{
    public interface ISurface
    {
        string Name { get; }

        Material Material { get; }

        System.Drawing.Color GetColor();
    }

    public class ColorSurface : ISurface
    {
        public string Name { get; }

        public Material Material { get; }

        private DiffuseMaterial DiffuseMaterial { get; }

        internal ColorSurface(string name, params Material[] materials)
        {
            Name = name;
            Material = new MaterialGroup
            {
                Children = new MaterialCollection(materials)
            };

            // Only the first diffuse material is used for the color, and with none this stays
            // null.
            DiffuseMaterial = materials.OfType<DiffuseMaterial>().FirstOrDefault();
        }

        public System.Drawing.Color GetColor()
        {
            // Both a missing diffuse material and a brush that is not a solid color yield
            // DeepPink, the same color as the fallback material; for BlueCoat, 0, 135, 185 comes
            // back as ARGB 255, 0, 135, 185.
            if (!(DiffuseMaterial?.Brush is SolidColorBrush solidColorBrush))
            {
                return System.Drawing.Color.DeepPink;
            }

            var mediaColor = solidColorBrush.Color;

            return System.Drawing.Color.FromArgb(mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
        }
    }

    public class CoatColorSurface : ColorSurface
    {
        public CoatColorSurface(string name, byte diffuseRed, byte diffuseGreen, byte diffuseBlue) :
            base(name,
                MaterialFactory.Diffuse(diffuseRed, diffuseGreen, diffuseBlue),
                CoatSpecularMaterial)
        {
            
        }

        public CoatColorSurface(string name, Brush brush) : base(name,
            MaterialFactory.Diffuse(brush), CoatSpecularMaterial)
        {
            
        }

        /// <summary>
        /// A single specular instance, gray 64 at power 50, is shared by every coat surface.
        /// </summary>
        private static SpecularMaterial CoatSpecularMaterial { get; } = MaterialFactory.SpecularGray(64);
    }

    public class ShinyColorSurface : ColorSurface
    {
        /// <summary>
        /// The highlight reuses the surface's own brush at power 35 instead of a gray one.
        /// </summary>
        public ShinyColorSurface(string name, Brush brush) : base(name,
            MaterialFactory.Diffuse(brush), new SpecularMaterial(brush, 35.0))
        {
        }
    }
}
