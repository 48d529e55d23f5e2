/*
 * A PartData is one catalog part with ids, weights, a catalog length, item numbers and texts per
 * language. It is also its own part source: Descriptions and Parts each yield only itself, so a
 * single part id can be used anywhere a set id is. Add builds a part and registers it both in this
 * class's description registry and in PartDataSource. Missing is the placeholder for references
 * that cannot be resolved.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
   public interface IPartData : IPartDescription
   {
      string DravarixId { get; }
      string ClampDravarixId { get; }
      string RaiserDravarixId { get; }
      double WeightPerItem { get; }
      double WeightPerMeter { get; }
      double CatalogLength { get; }
   }

   public class PartData : IPartData, IPartDataSource
   {
      /// <summary>
      /// Has empty ids, zero weights, no item numbers and "MISSING" in three languages. Nothing in
      /// the code shown registers it.
      /// </summary>
      public static readonly IPartData Missing = new PartData(
         string.Empty,
         string.Empty,
         string.Empty,
         PartDescriptionType.Normal,
         0.0,
         0.0,
         0.0,
         new Dictionary<ItemNumberType, string>(),
         new Dictionary<DravarixLanguage, string>
         {
            { DravarixLanguage.Neutral, "MISSING" },
            { DravarixLanguage.German, "MISSING" },
            { DravarixLanguage.English, "MISSING" }
         });

      private readonly IDictionary<DravarixLanguage, string> _descriptions;
      private readonly IDictionary<ItemNumberType, string> _itemNumbers;

      /// <summary>
      /// The dictionaries are copied, so later changes to the caller's dictionaries do not reach
      /// the part.
      /// </summary>
      private PartData(
         string dravarixId,
         string clampDravarixId,
         string raiserDravarixId,
         PartDescriptionType type,
         double weight,
         double weight2,
         double catalogLength,
         IDictionary<ItemNumberType, string> itemNumbers,
         IDictionary<DravarixLanguage, string> descriptions)
      {
         DravarixId = dravarixId;
         ClampDravarixId = clampDravarixId;
         RaiserDravarixId = raiserDravarixId;
         Type = type;
         // weight becomes WeightPerItem and weight2 becomes WeightPerMeter.
         WeightPerItem = weight;
         WeightPerMeter = weight2;
         CatalogLength = catalogLength;
         _itemNumbers = new Dictionary<ItemNumberType, string>(itemNumbers);
         _descriptions = new Dictionary<DravarixLanguage, string>(descriptions);
      }

      public string DravarixId { get; }
      public string ClampDravarixId { get; }
      public string RaiserDravarixId { get; }
      public double WeightPerItem { get; }
      public double WeightPerMeter { get; }
      public double CatalogLength { get; }
      /// <summary>
      /// Type is the only settable property, so it can change after the part is registered.
      /// </summary>
      public PartDescriptionType Type { get; set; }

      public IEnumerable<IPartDescription> Descriptions
      {
         get
         {
            // The iterator yields the part itself once, making it a one-element source.
            yield return this;
         }
      }

      public IEnumerable<IPartData> Parts
      {
         get
         {
            yield return this;
         }
      }

      /// <summary>
      /// Keyed by DravarixId. PartDataMappings looks up mapping targets here.
      /// </summary>
      private static readonly IRegistry<string, IPartDescription> ViaDravarixIdRegistry = new StringPropertyRegistry<IPartDescription>(item => item.DravarixId);
      public static IReadonlyRegistry<string, IPartDescription> ViaDravarixId => ViaDravarixIdRegistry;

      /// <summary>
      /// Accepts any IPartDescription, not only PartData.
      /// </summary>
      public static void Register(IPartDescription item)
      {
         ViaDravarixIdRegistry.Register(item);
      }

      public static void Add(
         string dravarixId,
         string clampDravarixId,
         string raiserDravarixId,
         PartDescriptionType type,
         double weight,
         double weight2,
         double catalogLength,
         IDictionary<ItemNumberType, string> itemNumbers,
         IDictionary<DravarixLanguage, string> descriptions)
      {
         var d = new PartData(
            dravarixId,
            clampDravarixId,
            raiserDravarixId,
            type,
            weight,
            weight2,
            catalogLength,
            itemNumbers,
            descriptions);
         // Registration goes into both registries: this one for mappings, and PartDataSource for
         // items and sets.
         Register(d);
         PartDataSource.Register(d);
      }

      /// <summary>
      /// Returns an empty string when the part has no Addin item number.
      /// </summary>
      public string GetAddinItemNumber()
      {
         if (_itemNumbers.TryGetValue(ItemNumberType.Addin, out var itemNumber))
         {
            return itemNumber;
         }
         return string.Empty;
      }

      /// <summary>
      /// Returns an empty string for a language without text. There is no fallback to Neutral.
      /// </summary>
      public string GetDescriptionText(DravarixLanguage language)
      {
         if (!_descriptions.ContainsKey(language))
         {
            return string.Empty;
         }
         return _descriptions[language];
      }

      /// <summary>
      /// Uses the neutral text, so Missing prints as "MISSING".
      /// </summary>
      public override string ToString()
      {
         return GetDescriptionText(DravarixLanguage.Neutral);
      }
   }
}
