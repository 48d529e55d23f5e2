/*
 * Keeps length-based item data in three static lookups: by Dravarix id, by name and, as lists, by
 * family id. Add builds one variant container per item, files it in the lookups and then stores
 * the item's own entry under an empty variant name. AddVariant and TryAddName only extend an item
 * already added, so Add must come first for that id. The public properties expose the same
 * containers read-only as ILengthBasedItemData.
 */
using System.Collections.Generic;

using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Wrapper;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public static class LengthBasedItemDataRegistry
    {
        /// <summary>
        /// Keys come from the stored container itself, its DravarixId and Name properties.
        /// </summary>
        private static readonly IRegistry<string, LengthBasedItemDataVariants> ViaDravarixIdRegistry = new StringPropertyRegistry<LengthBasedItemDataVariants>(item => item.DravarixId);
        private static readonly IRegistry<string, LengthBasedItemDataVariants> ViaNameRegistry = new StringPropertyRegistry<LengthBasedItemDataVariants>(item => item.Name);
        /// <summary>
        /// Several items can share one family id; the read-only view returns them as a list.
        /// </summary>
        private static readonly Gatherer<string, LengthBasedItemDataVariants> ViaFamilyDravarixIdRegistry = new Gatherer<string, LengthBasedItemDataVariants>();

        public static IReadonlyRegistry<string, ILengthBasedItemData> ViaDravarixId { get; } = ViaDravarixIdRegistry.AsReadonly<string, LengthBasedItemDataVariants, ILengthBasedItemData>();

        public static IReadonlyRegistry<string, ILengthBasedItemData> ViaName { get; } = ViaNameRegistry.AsReadonly<string, LengthBasedItemDataVariants, ILengthBasedItemData>();

        public static IReadonlyRegistry<string, IDravarixReadOnlyList<ILengthBasedItemData>> ViaFamilyDravarixId { get; } = ViaFamilyDravarixIdRegistry.AsReadonly<string, LengthBasedItemDataVariants, ILengthBasedItemData>();

        public static IEnumerable<ILengthBasedItemData> All => ViaDravarixId.GetAll();

        internal static bool TryAddName(string elementDravarixId, string elementName)
        {
            if (ViaDravarixIdRegistry.TryGet(elementDravarixId, out var itemMetadataElements))
            {
                // A name already held by the same item may be registered again; only a name held
                // by a different item is refused with an error.
                if (ViaName.TryGet(elementName, out var alreadyRegisteredItem) && alreadyRegisteredItem.DravarixId != elementDravarixId)
                {
                    DravarixLog.Error($"The name '{elementName}' cannot be registered for item '{elementDravarixId}' because it is already registered for item '{alreadyRegisteredItem.DravarixId}'");
                    return false;
                }

                // The name becomes an extra key to the existing container, not a new item.
                ViaNameRegistry.RegisterByIndex(elementName, itemMetadataElements);
                return true;
            }

            // An unknown item id fails without a log entry.
            return false;
        }

        public static void Add(string elementDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> dravarixDescriptionIdsPerLength)
        {
            var itemMetadataElements = LengthBasedItemDataVariants.Create(elementDravarixId, familyDravarixId, linkageDravarixId, extentDravarixId, dravarixDescriptionIdsPerLength);
            ViaDravarixIdRegistry.Register(itemMetadataElements);
            ViaNameRegistry.Register(itemMetadataElements);

            // Register into downward linkage table
            if (!string.IsNullOrEmpty(familyDravarixId))
            {
                // Items with a null or empty family id are left out of the family lookup.
                ViaFamilyDravarixIdRegistry.Register(familyDravarixId, itemMetadataElements);
            }

            // Runs after registration so AddVariant can find the container; the item's base data
            // becomes the variant with an empty name.
            AddVariant(elementDravarixId, string.Empty, familyDravarixId, linkageDravarixId, extentDravarixId, dravarixDescriptionIdsPerLength);
        }

        public static void AddVariant(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> dravarixDescriptionIdsPerLength)
        {
            // Variants for an item not yet added are dropped with an error instead of creating the
            // item.
            if (!ViaDravarixIdRegistry.TryGet(elementDravarixId, out var itemMetadataElements))
            {
                DravarixLog.Error($"The variant '{variant}' cannot be registered for item '{elementDravarixId}' because the item does not exist");
                return;
            }

            itemMetadataElements.Add(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, dravarixDescriptionIdsPerLength);
        }
    }
}
