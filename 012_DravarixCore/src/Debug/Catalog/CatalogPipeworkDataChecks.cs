/*
 * Cross-checks catalog pipework data for clamps, raisers and linkages against the parts and items
 * that reference them, and logs its findings instead of throwing. Each check first builds the set
 * of defined ids. It then warns for each defined id that the item side never mentions. Finally it
 * logs one error per referencing part or item whose id is not defined. The three checks share no
 * state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Debug.Catalog
{
    public static class CatalogPipeworkDataChecks
    {
        public static void CheckClampDataConsistency()
        {
            // These are the ids of all defined clamp records. The set feeds both the unused-clamp
            // warning and the missing-reference errors below.
            var existing = PipeClampData.ViaClampDravarixId.GetAll().Select(clamp => clamp.ClampDravarixId).ToHashSet();

            // Clamp ids as seen through the item-keyed data; a defined clamp absent from this set
            // counts as never used.
            HashSet<string> itemDataClampDravarixIds = PipeClampData.ViaItemDravarixId.GetAll().Select(clamp => clamp.ClampDravarixId).ToHashSet();

            // The copy leaves existing intact for the error pass. For example, defined {C1, C2}
            // minus item-side {C1} leaves {C2}, so only C2 gets a warning.
            var warning = new HashSet<string>(existing);
            warning.ExceptWith(itemDataClampDravarixIds);
            foreach (string clampDravarixId in warning)
            {
                DravarixLog.Warning(message: $"Clamp data for clamp \'{clampDravarixId}\' is never used");
            }

            // Parts are compared by dravarix id, so a part listed in several sources is reported
            // once. Null or empty clamp ids count as no reference.
            IEqualityComparer<IPartData> comparer = FuncBasedEqualityComparer<IPartData, string>.Create(part => part.DravarixId);
            foreach (IPartData part in PartDataSource.ViaDravarixId.GetAll()
                         .SelectMany(source => source.Parts)
                         .Where(part => !string.IsNullOrEmpty(part.ClampDravarixId))
                         .Where(part => !existing.Contains(part.ClampDravarixId))
                         .Distinct(comparer))
            {
                DravarixLog.Error(message: $"Part \'{part.DravarixId}\' references clamp \'{part.ClampDravarixId}\', which does not exist");
            }
        }

        public static void CheckRaiserDataConsistency()
        {
            // Runs the same two passes as the clamp check, this time with raiser ids.
            var existing = PipeRaiserData.ViaRaiserDravarixId.GetAll().Select(raiser => raiser.RaiserDravarixId).ToHashSet();

            HashSet<string> itemDataRaiserDravarixIds = PipeRaiserData.ViaItemDravarixId.GetAll().Select(raiser => raiser.RaiserDravarixId).ToHashSet();

            var warning = new HashSet<string>(existing);
            warning.ExceptWith(itemDataRaiserDravarixIds);
            foreach (string raiserDravarixId in warning)
            {
                DravarixLog.Warning(message: $"Raiser data for raiser \'{raiserDravarixId}\' is never used");
            }

            IEqualityComparer<IPartData> comparer = FuncBasedEqualityComparer<IPartData, string>.Create(part => part.DravarixId);
            foreach (IPartData part in PartDataSource.ViaDravarixId.GetAll()
                         .SelectMany(source => source.Parts)
                         .Where(part => !string.IsNullOrEmpty(part.RaiserDravarixId))
                         .Where(part => !existing.Contains(part.RaiserDravarixId))
                         .Distinct(comparer))
            {
                DravarixLog.Error(message: $"Part \'{part.DravarixId}\' references raiser \'{part.RaiserDravarixId}\', which does not exist");
            }
        }

        public static void CheckLinkageDataConsistency()
        {
            // Unlike the clamp and raiser checks, the used ids here come straight from the item
            // registry. The ! operator relies on the null-or-empty filter just before it.
            HashSet<string> itemDataLinkageDravarixIds = ItemDataRegistry.All
                .Where(item => !string.IsNullOrEmpty(item.LinkageDravarixId))
                .Select(item => item.LinkageDravarixId!).ToHashSet();

            HashSet<string> existing = PipeLinkageData.ViaLinkageDravarixId.GetAll().Select(linkage => linkage.LinkageDravarixId).ToHashSet();
            
            var warning = new HashSet<string>(existing);
            warning.ExceptWith(itemDataLinkageDravarixIds);
            foreach (string linkageDravarixId in warning)
            {
                DravarixLog.Warning(message: $"Linkage data for linkage \'{linkageDravarixId}\' is never used");
            }


            // Items are made distinct by dravarix id, so each item with an undefined linkage id
            // logs exactly one error.
            IEqualityComparer<IItemData> comparer = FuncBasedEqualityComparer<IItemData, string>.Create(item => item.DravarixId);
            foreach (IItemData part in ItemDataRegistry.All
                         .Where(item => !string.IsNullOrEmpty(item.LinkageDravarixId))
                         .Where(item => !existing.Contains(item.LinkageDravarixId!))
                         .Distinct(comparer))
            {
                DravarixLog.Error(message: $"Part \'{part.DravarixId}\' references linkage \'{part.LinkageDravarixId}\', which does not exist");
            }
        }
    }
}
