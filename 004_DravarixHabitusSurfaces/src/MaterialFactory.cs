/*
 * Creates the diffuse and specular WPF materials that surfaces combine, plus a DeepPink fallback
 * material.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Surfaces
{
    public static class MaterialFactory
    {
        static internal DiffuseMaterial Diffuse(Brush brush)
        {
            return new DiffuseMaterial(brush);
        }

        static internal DiffuseMaterial Diffuse(byte red, byte green, byte blue)
        {
            return Diffuse(new SolidColorBrush(Color.FromRgb(red, green, blue)));
        }

        /// <summary>
        /// One byte sets all three channels, so 64 gives the gray 64, 64, 64, and the power
        /// defaults to 50.
        /// </summary>
        static internal SpecularMaterial SpecularGray(byte greyness, double specularPower = 50.0)
        {
            return new SpecularMaterial(new SolidColorBrush(Color.FromRgb(greyness, greyness, greyness)), specularPower);
        }

        /// <summary>
        /// A DeepPink diffuse with a white highlight; SurfaceMap builds its fallback surface from
        /// these children.
        /// </summary>
        public static MaterialGroup FallbackMaterial = new MaterialGroup
        {
            Children = {
                new DiffuseMaterial(Brushes.DeepPink),
                SpecularGray(255)
                }
        };
    }
}
