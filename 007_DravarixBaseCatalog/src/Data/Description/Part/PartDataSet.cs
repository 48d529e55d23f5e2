/*
 * Keeps every part source in one registry keyed by id, whether it is a single PartData or a
 * PartDataSet grouping other sources. A set resolves its member ids when it is created, so it can
 * include parts and sets registered earlier but not later ones. PartDescriptionSource has no
 * storage of its own: it is a read-only view of the same registry typed for descriptions.
 */
using System.Collections.Generic;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Wrapper;

namespace Dravarix.Base.Catalog.Data.Description.Part
{
   public interface IPartDataSource : IPartDescriptionSource
   {
      string DravarixId { get; }
      IEnumerable<IPartData> Parts { get; }
   }

   public interface IPartDescriptionSource
   {
      string DravarixId { get; }
      IEnumerable<IPartDescription> Descriptions { get; }
   }

   public class PartDataSet : IPartDataSource
   {
      private readonly List<IPartData> _parts = new List<IPartData>();

      /// <summary>
      /// Members are flattened in order. For example, ids "P1" and "S", where S holds P2 and P3,
      /// give P1, P2, P3. Unknown ids add Missing, and nothing is logged.
      /// </summary>
      private PartDataSet(string dravarixDescriptionSetId, params string[] dravarixDescriptionIds)
      {
         DravarixId = dravarixDescriptionSetId;
         foreach (var id in dravarixDescriptionIds)
         {
            if (PartDataSource.ViaDravarixId.TryGet(id, out var descriptionSet))
            {
               _parts.AddRange(descriptionSet.Parts);
            }
            else
            {
               _parts.Add(PartData.Missing);
            }
         }
      }

      public string DravarixId { get; }

      /// <summary>
      /// A view cast from the same list, not a separate copy.
      /// </summary>
      public IEnumerable<IPartDescription> Descriptions => _parts.SafeCast<IPartData, IPartDescription>();
      public IEnumerable<IPartData> Parts => _parts;

      public static void Add(string dravarixDescriptionSetId, params string[] dravarixDescriptionIds)
      {
         PartDataSource.Register(new PartDataSet(dravarixDescriptionSetId, dravarixDescriptionIds));
      }
   }

   public static class PartDataSource
   {
      private static readonly IRegistry<string, IPartDataSource> ViaDravarixIdRegistry = new PartDescriptionSetRegistry();

      public static IReadonlyRegistry<string, IPartDataSource> ViaDravarixId => ViaDravarixIdRegistry;

      public static void Register(IPartDataSource item)
      {
         ViaDravarixIdRegistry.Register(item);
      }

      private class PartDescriptionSetRegistry : StringRegistry<IPartDataSource>
      {
         /// <summary>
         /// The registry key is the source's DravarixId.
         /// </summary>
         protected override string GetIndex(IPartDataSource item)
         {
            return item.DravarixId;
         }
      }
   }

   public class PartDescriptionSource
   {
      /// <summary>
      /// Anything registered in PartDataSource is found here, which is where LengthBasedItemData
      /// looks up its generic descriptions.
      /// </summary>
      public static IReadonlyRegistry<string, IPartDescriptionSource> ViaDravarixId { get; } =
         PartDataSource.ViaDravarixId.AsReadonly<string, IPartDataSource, IPartDescriptionSource>();
   }
}
