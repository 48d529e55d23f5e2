/*
 * Indexes base items with their variants by id, by name and by family id. Add creates and
 * registers a base item. AddVariant and TryAddName only work on an id that Add has already
 * registered, so the order of calls matters. Variants live in the base item's own ForVariant
 * registry, not in the static indexes. The file also has the variant enum and its string
 * conversion.
 */
using System.Collections.Generic;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Wrapper;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
   /// <summary>
   /// Registry for ItemData and LengthBasedItemData. Use this class when registering
   /// items for which either no length based parts or only one length based part (thus no
   /// length selection in the UI) are allowed.
   /// </summary>
   public static class ItemDataRegistry
   {
      /// <summary>
      /// Base items are keyed by DravarixId.
      /// </summary>
      private static readonly IRegistry<string, ItemDataVariants> ViaDravarixIdRegistry = new StringPropertyRegistry<ItemDataVariants>(item => item.DravarixId);
      /// <summary>
      /// Keyed by the resolved Name at first. TryAddName adds more names that point to the same
      /// item.
      /// </summary>
      private static readonly IRegistry<string, ItemDataVariants> ViaNameRegistry = new StringPropertyRegistry<ItemDataVariants>(item => item.Name);
      /// <summary>
      /// The Gatherer collects several items under one family id, which ViaFamilyDravarixId exposes
      /// as a list.
      /// </summary>
      private static readonly Gatherer<string, ItemDataVariants> ViaFamilyDravarixIdRegistry = new Gatherer<string, ItemDataVariants>();

      public static IEnumerable<IItemDataVariants> All => ViaDravarixIdRegistry.GetAll();
      public static IReadonlyRegistry<string, IItemDataVariants> ViaDravarixId { get; } = ViaDravarixIdRegistry.AsReadonly<string, ItemDataVariants, IItemDataVariants>();
      public static IReadonlyRegistry<string, IItemDataVariants> ViaName { get; } = ViaNameRegistry.AsReadonly<string, ItemDataVariants, IItemDataVariants>();
      public static IReadonlyRegistry<string, IDravarixReadOnlyList<IItemDataVariants>> ViaFamilyDravarixId { get; } = ViaFamilyDravarixIdRegistry.AsReadonly<string, ItemDataVariants, IItemDataVariants>();

      /// <summary>
      /// Returns false without logging when the id is not registered here, which lets ItemName try
      /// the other registry. A name already taken by a different item is rejected and logged.
      /// Registering the same name again for the same item goes through.
      /// </summary>
      internal static bool TryAddName(string elementDravarixId, string elementName)
      {
         if (ViaDravarixIdRegistry.TryGet(elementDravarixId, out var item))
         {
            if (ViaName.TryGet(elementName, out var registered) && registered.DravarixId != elementDravarixId)
            {
               DravarixLog.Error($"The name '{elementName}' cannot be registered for item '{elementDravarixId}' because it is already registered for item '{registered.DravarixId}'");
               return false;
            }
            ViaNameRegistry.RegisterByIndex(elementName, item);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Items without a family id (null or empty) are left out of the family index, but they are
      /// still indexed by id and name.
      /// </summary>
      public static void Add(string elementDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] dravarixDescriptionIds)
      {
         var d = ItemDataVariants.Create(elementDravarixId, familyDravarixId, linkageDravarixId, extentDravarixId, dravarixDescriptionIds);
         ViaDravarixIdRegistry.Register(d);
         ViaNameRegistry.Register(d);
         if (!string.IsNullOrEmpty(familyDravarixId))
         {
            ViaFamilyDravarixIdRegistry.Register(familyDravarixId, d);
         }
      }

      /// <summary>
      /// Logs an error and does nothing if Add has not yet registered the base item.
      /// </summary>
      public static void AddVariant(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] dravarixDescriptionIds)
      {
         if (!ViaDravarixIdRegistry.TryGet(elementDravarixId, out var item))
         {
            DravarixLog.Error($"The variant '{variant}' cannot be registered for item '{elementDravarixId}' because the item does not exist");
            return;
         }
         // The variant is stored only inside the base item, so ViaDravarixId and ViaName still
         // return the base item.
         item.Add(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, dravarixDescriptionIds);
      }
   }

   public interface IItemDataVariants : IItemData
   {
      IReadonlyRegistry<string, IItemData> ForVariant { get; }
   }

   public enum ItemDataVariantType
   {
      Default,
      /// <summary>
      /// Sondermodell
      /// </summary>
      Scattered
   }

   public static class VariantExtensions
   {
      /// <summary>
      /// Default maps to an empty string, which ConvertToVariant maps back to Default. Values
      /// outside the enum throw ArgumentOutOfRangeException.
      /// </summary>
      public static string ToUserName(this ItemDataVariantType variantType)
      {
         switch (variantType)
         {
            case ItemDataVariantType.Default: return "";
            case ItemDataVariantType.Scattered: return "Scattered";
            default: throw new System.ArgumentOutOfRangeException(nameof(variantType), variantType, null);
         }
      }

      /// <summary>
      /// The match is exact and case-sensitive. Null, empty or whitespace text gives Default
      /// silently. Any other text, for example "scattered", logs a warning and also gives Default.
      /// </summary>
      public static ItemDataVariantType ConvertToVariant(string variantName)
      {
         if(variantName == "Scattered")
         {
            return ItemDataVariantType.Scattered;
         }

         if(!string.IsNullOrWhiteSpace(variantName))
         {
            DravarixLog.Warning($"Unknown Variant »{variantName}«");
         }

         return ItemDataVariantType.Default;
      }
   }

   /// <summary>
   /// This is the base item, with Variant set to an empty string, plus a per-item registry of
   /// variants keyed by their Variant text.
   /// </summary>
   internal class ItemDataVariants : ItemData, IItemDataVariants
   {
      private readonly IRegistry<string, IItemData> _forVariantRegistry = new StringPropertyRegistry<IItemData>(item => item.Variant);

      private ItemDataVariants(string itemDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] partSourceDravarixIds)
         : base(itemDravarixId, string.Empty, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIds)
      {
      }

      public IReadonlyRegistry<string, IItemData> ForVariant => _forVariantRegistry;

      internal static ItemDataVariants Create(string elementDravarixId, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] partSourceDravarixIds)
      {
         return new ItemDataVariants(elementDravarixId, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIds);
      }

      public void Add(string elementDravarixId, string variant, string familyDravarixId, string linkageDravarixId, string extentDravarixId, params string[] partSourceDravarixIds)
      {
         // Each variant is a plain ItemData that resolves its own part sources. It shares no parts
         // with the base item.
         var item = Create(elementDravarixId, variant, familyDravarixId, linkageDravarixId, extentDravarixId, partSourceDravarixIds);
         _forVariantRegistry.Register(item);
      }
   }
}
