/*
 * Maps old catalog ids to current data objects, read back through GetOrNull, which returns null
 * for an unknown id. Registering an old id twice logs at debug level and keeps the later mapping.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public static class MigrationData
    {
        private static readonly IDictionary<string, BaseData> Registry = new Dictionary<string, BaseData>();

        public static void Register(string oldCatalogId, IBaseData baseData)
        {
            if (Registry.ContainsKey(oldCatalogId))
            {
                DravarixLog.Debug("Catalog Id »" + oldCatalogId + "« used twice: " + Registry[oldCatalogId].DravarixId +
                             " will be overwritten with " + baseData.DravarixId);
            }

            Registry[oldCatalogId] = baseData as BaseData;
        }

        public static void Register(string oldCatalogId, string dravarixId)
        {
            if (Registry.ContainsKey(oldCatalogId))
            {
                DravarixLog.Debug("Catalog Id »" + oldCatalogId + "« used twice: " + Registry[oldCatalogId].DravarixId +
                             " will be overwritten with " + dravarixId);
            }

            // Resolves the data in steps, from id to blueprint to catalog id to the registered
            // object, so the data object must already be constructed. If it is not, the call logs
            // and leaves any earlier mapping for the old id unchanged.
            if (!BaseData.ViaCatalogId.TryGet(CatalogConfiguration.GetBlueprint(dravarixId).CatalogId, out var baseData))
            {
                DravarixLog.Debug("Cannot find " + dravarixId + " to migrate " + oldCatalogId);
                return;
            }
            Registry[oldCatalogId] = baseData;

        }


        public static BaseData GetOrNull(string catalogId)
        {
            return Registry.TryGetValue(catalogId, out var value) ? value : null;
        }
    }
}
