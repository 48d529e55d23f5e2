/*
 * Registers an extra display name for an item, trying the length-based registry first and the
 * plain registry only if that fails. Ids not starting with "Legacy" or "Catalog" also get a
 * migration mapping, even when name registration failed.
 */
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
   public static class ItemName
   {
      public static void Add(string dravarixId, string name)
      {
         if(!LengthBasedItemDataRegistry.TryAddName(dravarixId, name) && !ItemDataRegistry.TryAddName(dravarixId, name))
         {
            DravarixLog.Error($"Could not register name '{name}' for DravarixId '{dravarixId}'");
         }

         if(!dravarixId.StartsWith("Legacy") && !dravarixId.StartsWith("Catalog"))
         {
            MigrationIdentifier.Register(name, dravarixId);
         }
      }
   }
}
