/*
 * Describes catalog items and builds an item from its id and a list of part source ids. The source
 * ids are resolved into concrete parts once, in the constructor, so any source must be registered
 * in PartDataSource before an item that uses it is created. Descriptions and Parts hold the same
 * parts in the same order, seen through two interfaces.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
   public interface IItemDescriptionBase
   {
      string DravarixId { get; }

      string Name { get; }

      /// <summary>
      /// Very useful for when equal-named objects are possible available with different extends (possible per version).
      /// </summary>
      string ExtentDravarixId { get; }
   }

   public interface IItemDescription : IItemDescriptionBase
   {
      IReadOnlyCollection<IPartDescription> Descriptions { get; }
   }

   public interface IItemData : IItemDescription
   {
      string Variant { get; }
      IReadOnlyCollection<IPartData> Parts { get; }

      string FamilyDravarixId { get; }
      string LinkageDravarixId { get; }
   }

   internal class ItemData : IItemData
   {
      /// <summary>
      /// The display name comes from CatalogConfiguration by the item id. The parts are fixed here,
      /// and sources registered later are not picked up.
      /// </summary>
      protected ItemData(string itemDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] partSourceDravarixIds)
      {
         var name = CatalogConfiguration.GetStringIdentifier(itemDravarixId);
         var parts = GetParts(itemDravarixId, partSourceDravarixIds);
         DravarixId = itemDravarixId;
         Variant = variant;
         FamilyDravarixId = familyDravarixId;
         LinkageDravarixId = linkageDravarixId;
         ExtentDravarixId = extentDravarixId;
         Name = name;
         // Descriptions is a separate list holding the same part objects as Parts, each cast to
         // IPartDescription.
         Descriptions = new List<IPartDescription>(parts.SafeCast<IPartData, IPartDescription>());
         Parts = parts;
      }

      public string DravarixId { get; }
      public string Variant { get; }
      public string FamilyDravarixId { get; }
      public string LinkageDravarixId { get; }
      public string ExtentDravarixId { get; }
      public string Name { get; }

      public IReadOnlyCollection<IPartDescription> Descriptions { get; }
      public IReadOnlyCollection<IPartData> Parts { get; }

      /// <summary>
      /// Subclasses use this factory: ItemDataVariants.Add calls it to build plain variant items.
      /// </summary>
      protected static IItemData Create(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] partSourceDravarixIds)
      {
         return new ItemData(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIds);
      }

      /// <summary>
      /// Source ids are expanded in the given order. For example, ids "A" and "X", where A has two
      /// parts and X is unknown, give A1, A2, Missing. An empty id array gives an empty list.
      /// </summary>
      private static List<IPartData> GetParts(string itemDravarixId, IEnumerable<string> partSourceDravarixIds)
      {
         var parts = new List<IPartData>();
         foreach (var partSourceDravarixId in partSourceDravarixIds)
         {
            if (PartDataSource.ViaDravarixId.TryGet(partSourceDravarixId, out var source))
            {
               parts.AddRange(source.Parts);
            }
            else
            {
               // The placeholder keeps a visible entry in the item for each unresolved source, and
               // an error is logged as well.
               parts.Add(PartData.Missing);
               DravarixLog.Error($"The item data with id '{itemDravarixId}' references the invalid part source id '{partSourceDravarixId}'");
            }
         }

         return parts;
      }
   }
}
