/*
 * Maps an original part id to a part that is already registered, so a lookup by the original id
 * returns the mapped part. The mapped part must have been registered in PartData.ViaDravarixId
 * first. Otherwise an error is logged and nothing is added. The original id itself need not exist.
 */
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
   public static class PartDataMappings
   {
      private static readonly IRegistry<string, IPartDescription> ViaDravarixIdRegistry = new StringPropertyRegistry<IPartDescription>(item => item.DravarixId);

      public static IReadonlyRegistry<string, IPartDescription> ForPartDravarixId => ViaDravarixIdRegistry;

      public static void AddMapping(string originalPartDravarixId, string mappedPartDravarixId)
      {
         if(!PartData.ViaDravarixId.TryGet(mappedPartDravarixId, out var part))
         {
            DravarixLog.Error($"The part mapping '{originalPartDravarixId} => {mappedPartDravarixId}'  cannot be added, since the part '{mappedPartDravarixId}' doesn't exist");
            return;
         }

         ViaDravarixIdRegistry.RegisterByIndex(originalPartDravarixId, part);
      }
   }
}
