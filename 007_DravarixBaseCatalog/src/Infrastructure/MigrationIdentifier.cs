/*
 * Maps old blueprints to replacement blueprints, and optionally to a small-part blueprint, in two
 * static dictionaries read by GetOrNull and GetSmallPartOrNull. Lookups depend on key equality, so
 * with BaseBlueprint keys any blueprint with the same catalog id finds the entry. A later Register
 * for the same old blueprint replaces the earlier mapping.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Utils;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public class MigrationIdentifier
    {
        private static readonly IDictionary<IBlueprint, IBlueprint> Registry =
            new Dictionary<IBlueprint, IBlueprint>();
        private static readonly IDictionary<IBlueprint, IBlueprint> SmallPartRegistry =
            new Dictionary<IBlueprint, IBlueprint>();

        public static void Register(string oldCatalogId, string newCatalogId)
        {
            // The old key is built directly from the id instead of being taken from
            // CatalogConfiguration.
            IBlueprint oldIdentifier = new BaseBlueprint(oldCatalogId);
            var newIdentifier = CatalogConfiguration.GetBlueprint(newCatalogId);
            Registry[oldIdentifier] = newIdentifier;
        }

        public static void Register(string oldCatalogId, string newCatalogId, string smallPartCatalogId)
        {
            var oldIdentifier = CatalogConfiguration.GetBlueprint(oldCatalogId);
            var newIdentifier = CatalogConfiguration.GetBlueprint(newCatalogId);
            // Constructs an OutdatedData for the old id without keeping a reference to it.
            new OutdatedData(oldCatalogId);
            Registry[oldIdentifier] = newIdentifier;
            // With a null small-part id, only the main mapping is stored.
            if (smallPartCatalogId != null)
            {
                var smallPartIdentifier = CatalogConfiguration.GetBlueprint(smallPartCatalogId);
                SmallPartRegistry[oldIdentifier] = smallPartIdentifier;
            }
        }

        public static IBlueprint GetOrNull(IBlueprint oldBlueprint)
        {
            return Registry.GetValueOrDefault(oldBlueprint);
        }


        public static IBlueprint GetSmallPartOrNull(IBlueprint oldBlueprint)
        {
            return SmallPartRegistry.GetValueOrDefault(oldBlueprint);
        }
    }
}
