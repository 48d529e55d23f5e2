/*
 * Base for groups of linkages loaded from item data. The constructor only registers the family,
 * and Linkages stays empty until CreateLinkages is called. CreateLinkages reads the family's items
 * from ItemDataRegistry, logs and skips items without a resolvable linkage record, and has the
 * subclass build each Linkage through CreateLinkage. Because this happens after construction,
 * subclass state such as rod-length functions is already set.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits {
   /// <summary>
   /// <para>Linkages are added to the linked side of a pipe clamp.</para>
   /// <para>Linkages can be orderd in groups and have data assigned with those groups.</para>
   /// </summary>
   public abstract class LinkageGroup : IConfigGroup {

      /// <summary>
      /// Called once per accepted item, with the group's own family.
      /// </summary>
      protected abstract Linkage CreateLinkage( string dravarixId, IFamily family, IPipeLinkageData linkageData );
      public ICollection<IState> ProvidedStates { get; } = new List<IState>();

      public IEnumerable<Linkage> Linkages { get; private set; } = new List<Linkage>();

      public LinkageGroup( string dravarixId, string caption ) {
         Family = Identification.Identification.AddFamily( dravarixId, caption );
      }

      public IFamily Family { get; }
      public IEnumerable<IConfigEntry> ConfigEntries { get; }
      public IOptionNode OptionNode { get; set; }

      public string ConfigId => Family.DravarixId;
      public string ConfigCaption => Family.Caption;

      public void CreateLinkages() {
         var linkages = new List<Linkage>();
         // With no item group the method returns before assigning, so Linkages keeps its previous
         // value, which is initially empty.
         if ( !ItemDataRegistry.ViaFamilyDravarixId.TryGet( Family.DravarixId, out var itemGroup ) ) {
            return;
         }

         foreach ( var item in itemGroup.Cast<IItemData>() ) {
            if ( string.IsNullOrEmpty( item.LinkageDravarixId ) ) {
              DravarixLog.Error( $"Item '{item.DravarixId}' is part of the linkage group '{Family.DravarixId}' but does not refer to a pipe linkage - ignoring" );
               continue;
            }
            if ( !PipeLinkageData.ViaLinkageDravarixId.TryGet( item.LinkageDravarixId, out var linkageData ) ) {
              DravarixLog.Error( $"Item '{item.DravarixId}' (linkage group '{Family.DravarixId}') links to an invalid pipe linkage ('{item.LinkageDravarixId}') - ignoring" );
               continue;
            }
            var linkage = CreateLinkage( item.DravarixId, Family, linkageData );
            linkages.Add( linkage );

         }
         // Each completed call replaces the whole set rather than appending to it.
         Linkages = linkages;
      }
   }
}
