/*
 * Describes items whose parts depend on the ordered length. The constructor resolves each length's
 * part source ids into a dictionary, length to parts. A lookup rounds an actual length up to the
 * smallest available length at or above it. When no length fits, descriptions fall back to generic
 * ones found under the item's own id, and parts fall back to an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
   public interface ILengthBasedItemData : ILengthBasedItemDescription
   {
      string Variant { get; }

      string FamilyDravarixId { get; }
      string LinkageDravarixId { get; }

      IEnumerable<double> AvailableLengths { get; }

      IReadOnlyCollection<IPartData> GetParts(int actualLength);
   }

   internal class LengthBasedItemData : ILengthBasedItemData
   {
      /// <summary>
      /// Keys are the available lengths. Each value holds the parts resolved for that length.
      /// </summary>
      private readonly IReadOnlyDictionary<double, IReadOnlyCollection<IPartData>> _partsPerLength;
      /// <summary>
      /// Sorted ascending once, so TryGetOrderLength can stop at the first length that fits.
      /// </summary>
      private readonly IReadOnlyCollection<double> _orderedAvailableLengths;

      protected LengthBasedItemData(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> partSourceDravarixIdsPerLength)
      {
         var name = CatalogConfiguration.GetStringIdentifier(elementDravarixId);
         // Generic descriptions are found under the item's own id, not by length, and are used
         // only as the fallback in GetDescriptions.
         var genericDescriptions = GetGenericPartDescriptions(elementDravarixId);
         var partsPerLength = GetPartsPerLength(elementDravarixId, partSourceDravarixIdsPerLength);

         DravarixId = elementDravarixId;
         Variant = variant;
         FamilyDravarixId = familyDravarixId;
         LinkageDravarixId = linkageDravarixId;
         ExtentDravarixId = extentDravarixId;
         Name = name;
         GenericDescriptions = genericDescriptions;
         _partsPerLength = partsPerLength;
         _orderedAvailableLengths = partsPerLength.Keys.OrderBy(elem => elem).ToList();
      }

      public string DravarixId { get; }
      public string Variant { get; }

      public string FamilyDravarixId { get; }
      public string LinkageDravarixId { get; }
      public string ExtentDravarixId { get; }
      public string Name { get; }
      public IReadOnlyCollection<IPartDescription> GenericDescriptions { get; }

      /// <summary>
      /// Sorts the keys again on every enumeration, giving the same order as
      /// _orderedAvailableLengths.
      /// </summary>
      public IEnumerable<double> AvailableLengths => _partsPerLength.Keys.OrderBy(k => k);

      protected static ILengthBasedItemData Create(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> partSourceDravarixIdsPerLength)
      {
         return new LengthBasedItemData(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIdsPerLength);
      }

      /// <summary>
      /// Unknown source ids are skipped silently, unlike ItemData, which inserts Missing. A length
      /// whose ids are all unknown maps to an empty list. The input is a dictionary, so lengths
      /// cannot repeat.
      /// </summary>
      private static IReadOnlyDictionary<double, IReadOnlyCollection<IPartData>> GetPartsPerLength(string elementDravarixId, IReadOnlyDictionary<double, IEnumerable<string>> dravarixDescriptionIdsPerLength)
      {
         var descriptionsPerLength = new Dictionary<double, IReadOnlyCollection<IPartData>>();
         foreach (var descriptionDravarixIdsPerLength in dravarixDescriptionIdsPerLength)
         {
            var length = descriptionDravarixIdsPerLength.Key;
            var parts = new List<IPartData>();
            foreach (var dravarixId in descriptionDravarixIdsPerLength.Value)
            {
               if (PartDataSource.ViaDravarixId.TryGet(dravarixId, out var source))
               {
                  parts.AddRange(source.Parts);
               }
            }

            descriptionsPerLength.Add(length, parts);
         }

         return descriptionsPerLength;
      }

      private static IReadOnlyList<IPartDescription> GetGenericPartDescriptions(string elementDravarixId)
      {
         var descriptions = new List<IPartDescription>();
         if (PartDescriptionSource.ViaDravarixId.TryGet(elementDravarixId, out var source))
         {
            var addinDescriptions = source.Descriptions;
            descriptions.AddRange(addinDescriptions);
         }
         else
         {
            // With no source under the item id, the generic descriptions are the single Missing
            // placeholder.
            descriptions.Add(PartData.Missing);
         }
         return descriptions;
      }

      /// <summary>
      /// With lengths 1000, 2000 and 3000: actual 1500 gives 2000, actual 2000 gives 2000, and
      /// actual 3500 returns false with orderLength 0.0. The int is compared against double keys.
      /// </summary>
      public bool TryGetOrderLength(int actualLength, out double orderLength)
      {
         foreach (var length in _orderedAvailableLengths)
         {
            if (length >= actualLength)
            {
               orderLength = length;
               return true;
            }
         }

         orderLength = 0.0;
         return false;
      }

      private bool TryGetParts(int actualLength, out IReadOnlyCollection<IPartData> parts)
      {
         if (!TryGetOrderLength(actualLength, out var orderLength))
         {
            parts = null;
            return false;
         }
         // orderLength comes from the dictionary keys, so this lookup succeeds whenever a length
         // was found.
         return _partsPerLength.TryGetValue(orderLength, out parts);
      }

      /// <summary>
      /// Falls back to GenericDescriptions when the actual length exceeds every available length or
      /// there are no lengths.
      /// </summary>
      public IReadOnlyCollection<IPartDescription> GetDescriptions(int actualLength)
      {
         if (TryGetParts(actualLength, out var parts))
         {
            return parts.SafeCast<IPartData, IPartDescription>().ToList();
         }

         return GenericDescriptions;
      }

      /// <summary>
      /// Returns a new empty list instead of null when no length fits, so callers can always
      /// enumerate the result.
      /// </summary>
      public IReadOnlyCollection<IPartData> GetParts(int actualLength)
      {
         if (TryGetParts(actualLength, out var parts))
         {
            return parts;
         }

         return new List<IPartData>();
      }
   }
}
