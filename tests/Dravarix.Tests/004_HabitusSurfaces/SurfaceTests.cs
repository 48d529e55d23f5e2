/*
 * Checks that SolidPainter gives every polygon of a painted cuboid one shared state, carrying the
 * construction name and the material of the named surface from the chosen map of the surface
 * catalogue. Without a catalogue, the fallback material is used.
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Primitives;
using Dravarix.Habitus.Surfaces;
using Xunit;

namespace Dravarix.Tests.HabitusSurfaces
{
    public class SurfaceTests
    {
        /// <summary>
        /// The last two rows show that an unknown map or an unknown colour still resolves to a
        /// colour. The same colour name differs between the two maps.
        /// </summary>
        [Theory]
        [InlineData("Dralavik", "BlueCoat", 0, 135, 185)]
        [InlineData("DralavikK", "BlueCoat", 0, 70, 130)]
        [InlineData("DralavikK", "GraySteel", 211, 211, 211)]
        [InlineData("no such map", "BlackRubber", 0, 0, 0)]
        [InlineData("Dralavik", "no such colour", 255, 20, 147)]
        public void PaintedFacesGetTheNamedSurfaceOfTheirMap(string map, string colour, int red, int green, int blue)
        {
            var painter = new SolidPainter(new SolidBuilder())
            {
                SurfaceCatalog = DralavikSurfaceCatalog.Instance,
                SurfaceMapName = map,
                ColorName = colour,
                CurrentConstructionName = "shoe",
            };

            painter.AddCuboid(new CuboidData(new Point3D(0, 0, 0), 1, 1, 1));

            // Distinct().Single() requires all of the cuboid's polygons to share one state.
            var state = painter.Solids.Single().Polygons.Select(p => p.SharedState).Distinct().Single();
            Assert.Equal("shoe", state!.ConstructionName);
            // Assert.Same requires the very material instance the catalogue returns.
            Assert.Same(DralavikSurfaceCatalog.Instance.Get(map).Get(colour).Material, state.Material);
            var shown = DralavikSurfaceCatalog.Instance.Get(map).Get(colour).GetColor();
            Assert.Equal((red, green, blue), (shown.R, shown.G, shown.B));
        }

        [Fact]
        public void PainterWithoutSurfaceCatalogUsesTheFallbackMaterial()
        {
            // A colour name without a catalogue still gives the fallback material.
            var painter = new SolidPainter(new SolidBuilder()) { ColorName = "BlueCoat" };

            painter.AddCuboid(new CuboidData(new Point3D(0, 0, 0), 1, 1, 1));

            Assert.Same(MaterialFactory.FallbackMaterial, painter.Solids.Single().Polygons.First().SharedState!.Material);
        }
    }
}
