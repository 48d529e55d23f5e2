/*
 * Builds one shared surface catalog that holds two named surface maps, Dralavik and DralavikK,
 * each mapping surface names to WPF materials. The first read of Instance builds the catalog
 * through GetDralavikSurfaceCatalog and caches it, so later reads return the same object. The
 * Dralavik map is registered as the catalog's default, so a lookup by an unknown or null map name
 * returns it.
 */
using System.Windows.Media;

namespace Dravarix.Habitus.Surfaces
{
    /// <summary>
    /// Holds the Dralavik surface catalog, built once on first use of Instance and shared
    /// afterwards.
    /// </summary>
    public static class DralavikSurfaceCatalog
    {
        /// <summary>
        /// Stays null until Instance is first read, and from then on holds the catalog that every
        /// later read returns.
        /// </summary>
        private static SurfaceCatalog _singleton;

        public static SurfaceCatalog Instance
        {
            get
            {
                if (_singleton == null)
                {
                    _singleton = GetDralavikSurfaceCatalog();
                }
                return _singleton;
            }
        }

        private static SurfaceCatalog GetDralavikSurfaceCatalog()
        {
            var result = new SurfaceCatalog();

            var mapDralavik = new SurfaceMap("Dralavik",
                new CoatColorSurface("BlueCoat", 0, 135, 185),   // light blue

                new CoatColorSurface("RedCoat", Brushes.DarkRed),

                new CoatColorSurface("DarkRedCoat", 104, 0, 0),

                new CoatColorSurface("BlackCoat", 32, 32, 32),   // black

                new CoatColorSurface("GrayCoat", Brushes.LightGray),    // gray


                new ShinyColorSurface("SilverSteel", Brushes.LightGray),
                new ShinyColorSurface("BlueSilverSteel", Brushes.LightSteelBlue),


                new ColorSurface("LightBrazenSteel",
                    MaterialFactory.Diffuse(240, 230, 180),
                    MaterialFactory.SpecularGray(32)),

                new ColorSurface("GraySteel",
                    MaterialFactory.Diffuse(Brushes.LightGray),
                    MaterialFactory.SpecularGray(16)),

                new ColorSurface("BlackRubber",
                    MaterialFactory.Diffuse(Brushes.Black),
                    MaterialFactory.SpecularGray(255)),

                new ColorSurface("YellowRubber",
                    MaterialFactory.Diffuse(191, 188, 95),
                    MaterialFactory.SpecularGray(255))
            );

            // Passing true makes Dralavik the catalog's fallback map, which Get returns for any
            // name the catalog does not hold.
            result.Add(mapDralavik, true);


            // The clone gets its own dictionary filled with the same surface objects, so replacing
            // entries in it leaves the Dralavik map unchanged.
            var mapK = mapDralavik.Clone("DralavikK");

            // Replacing by name keeps every other surface shared with the Dralavik map; only
            // BlueCoat becomes the darker 0, 70, 130.
            mapK.Set(new CoatColorSurface("BlueCoat", 0, 70, 130));

            // Added without the default flag, so Dralavik stays the fallback map.
            result.Add(mapK);

            return result;
        }
    }
}
