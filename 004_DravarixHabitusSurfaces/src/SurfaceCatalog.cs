/*
 * Looks up surfaces in two levels: SurfaceCatalog finds a SurfaceMap by map name, and the map
 * finds an ISurface by surface name. Neither lookup fails on a null or unknown name; each returns
 * a fallback instead.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Habitus.Surfaces
{
    public class SurfaceCatalog
    {
        private Dictionary<string, SurfaceMap> Maps { get; } = new Dictionary<string, SurfaceMap>();

        private SurfaceMap FallbackMap { get; set; }

        private static SurfaceMap EmptyFallbackMap { get; } = new SurfaceMap("Fallback");

        public void Add(SurfaceMap map, bool useAsDefault = false)
        {
            // Adding a map under a name that is already present replaces the earlier map.
            Maps[map.Name] = map;

            if (useAsDefault)
            {
                FallbackMap = map;
            }
        }

        public SurfaceMap Get(string key)
        {
            if (key != null && Maps.TryGetValue(key, out var surfaceMap))
            {
                return surfaceMap;
            }
            
            // With no default map added, an empty map shared by all catalogs is returned, so its
            // lookups land on the fallback surface.
            return FallbackMap ?? EmptyFallbackMap;
        }
    }

    public class SurfaceMap
    {
        internal string Name { get; }

        public IDictionary<string, ISurface> Map { get; } = new Dictionary<string, ISurface>();

        public SurfaceMap(string name, params ISurface[] surfaces)
        {
            Name = name;
            foreach (var item in surfaces)
            {
                // Surfaces keep the order given, so a later surface with the same name replaces an
                // earlier one.
                Set(item);
            }
        }

        public SurfaceMap Clone(string newName)
        {
            // Copies references only: both maps share the surface objects but not the dictionary.
            return new SurfaceMap(newName, Map.Values.ToArray());
        }

        public void Set(ISurface surface)
        {
            Map[surface.Name] = surface;
        }

        public ISurface Get(string key)
        {
            if (key != null && Map.TryGetValue(key, out var surface))
            {
                return surface;
            }

            // The fallback surface is named Fallback, and its GetColor yields DeepPink because the
            // first diffuse material in FallbackMaterial uses that brush.
            return FallbackSurface;
        }

        private static ISurface FallbackSurface { get; } =
            new ColorSurface("Fallback", MaterialFactory.FallbackMaterial.Children.ToArray());
    }
}
