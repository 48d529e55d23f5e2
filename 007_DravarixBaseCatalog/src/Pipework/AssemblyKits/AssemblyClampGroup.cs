/*
 * Builds the pipe clamps of one assembly clamp family and exposes them as configuration entries
 * and as start bricks for combination. The constructor registers the family and then runs
 * CreateClamps. CreateClamps reads the family's items from ItemDataRegistry and resolves each item
 * to exactly one clamp record. It splits the resulting clamps into single and double lists sorted
 * by default width and computes clamping tolerances within each list. GetStartBricks later walks
 * OrderedClamps and attaches each matching linkage palette as a successor of the clamp's rod
 * bricks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.PipeSize;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits {
   public class AssemblyClampGroup : IConfigGroup {
      public readonly ConnectionType ConnectionType;
      public readonly HeightMode HeightMode;
      /// <summary>
      /// Starts empty and is replaced by CreateClamps; it stays empty when the family has no item
      /// group or every item is skipped.
      /// </summary>
      public IEnumerable<PipeClamp> OrderedClamps { get; private set; } = new List<PipeClamp>();
      public readonly IPipeClass PipeClass;
      /// <summary>
      /// Matched against each clamp by connection type and rod size in GetStartBricks; a palette
      /// matching no clamp is never attached.
      /// </summary>
      public readonly IEnumerable<Linkage> SupportedLinkagePalettes;

      /// <param name="dravarixId">DRAVARIX id for the group, used to identify it in the DRAVARIXLi</param>
      /// <param name="caption">Caption of the group, shown in the DRAVARIXLi</param>
      /// <param name="connectionType">Connection type of the pipe supports; single, double or determined by the ending of the item id</param>
      /// <param name="heightMode">Height mode of the pipe supports</param>
      /// <param name="pipeClass">Pipe class which is supported by the group</param>
      /// <param name="supportedLinkagePalettes">Linkages which can be attached to the pipe supports</param>
      /// <param name="clampingToleranceCalculator">Calculator for determining clamping tolerances within the group</param>
      /// <param name="brickProcessing">Optional additional step which is executed to prepare data bricks</param>
      /// <exception cref="ArgumentNullException"><paramref name="clampingToleranceCalculator"/> was null</exception>
      public AssemblyClampGroup( string dravarixId, string caption, ConnectionType connectionType, HeightMode heightMode, IPipeClass pipeClass, IEnumerable<Linkage> supportedLinkagePalettes, ClampingToleranceCalculator clampingToleranceCalculator, Action<IDataBrick>? brickProcessing = null ) {
         Family = Identification.Identification.AddFamily( dravarixId, caption );
         ConnectionType = connectionType;
         HeightMode = heightMode;
         PipeClass = pipeClass;
         PresentProperties = new List<IPresentProperty>();
         SupportedLinkagePalettes = supportedLinkagePalettes;
         // Replacing null with a no-op means PipeClamp always receives a callable delegate.
         BrickProcessing = brickProcessing ?? ( _ => { } );
         ClampingToleranceCalculator = clampingToleranceCalculator ?? throw new ArgumentNullException( "clampingToleranceCalculator" );
         // Must stay last, because CreateClamps reads Family, BrickProcessing and
         // ClampingToleranceCalculator. Since it runs inside this constructor, a subclass override
         // of CreateClamp executes before that subclass's own constructor body and cannot rely on
         // fields set there.
         CreateClamps();
      }

      public ICollection<IPresentProperty> PresentProperties { get; }
      public IFamily Family { get; }
      public IOptionNode OptionNode { get; set; }
      private Action<IDataBrick> BrickProcessing { get; }
      private ClampingToleranceCalculator ClampingToleranceCalculator { get; }

      public string ConfigId => Family.DravarixId;
      public string ConfigCaption => Family.Caption;
      public IEnumerable<IConfigEntry> ConfigEntries {
         get {
            foreach ( var entry in OrderedClamps ) {
               yield return entry;
            }
         }
      }

      private void CreateClamps() {
         var singleClamps = new List<PipeClamp>();
         var doubleClamps = new List<PipeClamp>();
         // The family id is the key of the item group; with no group both lists stay empty.
         if ( ItemDataRegistry.ViaFamilyDravarixId.TryGet( this.Family.DravarixId, out var itemGroup ) ) {
            foreach ( var item in itemGroup.Cast<IItemData>() ) {
               // Parts with a null or empty clamp id are dropped, but duplicates are kept for the
               // Distinct check below.
               var supportedClampDravarixIds = item.Parts.Where( part => !string.IsNullOrEmpty( part.ClampDravarixId ) ).Select( part => part.ClampDravarixId ).ToArray();
               if ( supportedClampDravarixIds.Length == 0) {
                 DravarixLog.Error( $"PipeClampGroup '{Family.DravarixId}' - Item '{item.DravarixId}' contains no parts which reffer to clamp data, ignoring it" );
                  continue;
               }

               // Repeats of one clamp are accepted: parts naming C1, C1 give one distinct id and
               // pass, while C1, C2 give two and the item is skipped.
               if ( supportedClampDravarixIds.Distinct().Count() > 1 ) {
                 DravarixLog.Error( $"PipeClampGroup '{Family.DravarixId}' - Item '{item.DravarixId}' contains references to multiple clamps, ignoring it - clamps: '{string.Join( "', '", supportedClampDravarixIds )}'" );
                  continue;
               }

               var clampDravarixId = supportedClampDravarixIds.First();
               if ( !PipeClampData.ViaClampDravarixId.TryGet( clampDravarixId, out var clampData ) ) {
                 DravarixLog.Error( $"PipeClampGroup '{Family.DravarixId}' - Item '{item.DravarixId}' refers to clamp '{clampDravarixId}' which does not exist, ignoring it" );
                  continue;
               }
               // After this check, every clamp created here comes from data with at least one
               // supported rod size.
               if ( !clampData.SupportedRodSizes.Any() ) {
                 DravarixLog.Error( $"PipeClampGroup '{Family.DravarixId}' - Item '{item.DravarixId}' refers to clamp '{clampDravarixId}' which has no supported rod sizes and is thus unuseable, ignoring it" );
                  continue;
               }

               // determine conectionType and create clamp
               var connectionType = ConnectionType == ConnectionType.GetByEnding
                  ? item.DravarixId.EndsWith( "D" ) ? ConnectionType.Double : ConnectionType.Single
                  : ConnectionType;
               var clamp = CreateClamp( item.DravarixId, clampData, connectionType );
               if ( connectionType == ConnectionType.Double ) {
                  doubleClamps.Add( clamp );
               } else {
                  singleClamps.Add( clamp );
               }
            }

            // sort by width
            singleClamps = singleClamps.OrderBy( c => c.DefaultClampWidth ).ToList();
            doubleClamps = doubleClamps.OrderBy( c => c.DefaultClampWidth ).ToList();
         }

         // calculate tolerances
         foreach ( var clamp in singleClamps ) {
            clamp.ClampingTolerances = ClampingToleranceCalculator.CalculateTolerances( clamp, singleClamps );
         }
         foreach ( var clamp in doubleClamps ) {
            clamp.ClampingTolerances = ClampingToleranceCalculator.CalculateTolerances( clamp, doubleClamps );
         }
         // Singles precede doubles, which fixes the order of ConfigEntries and of the bricks
         // yielded by GetStartBricks.
         OrderedClamps = singleClamps.Concat( doubleClamps );
      }

      protected virtual PipeClamp CreateClamp( string dravarixId, IPipeClampData clampData, ConnectionType connectionType ) {
         return new PipeClamp( dravarixId, this, clampData, connectionType, BrickProcessing );
      }

      /// <summary>
      /// Creates the pipe clamp bricks for the <see cref="AssemblyClampGroup"/>
      /// </summary>
      public IEnumerable<IBrick> GetStartBricks() {
         // Runs lazily: successors are attached only as the caller enumerates, producing one clamp
         // brick per clamp in OrderedClamps order.
         foreach ( var clamp in OrderedClamps ) {
            var clampBrick = clamp.PipeClampBrick;
            foreach ( var supportedRodSize in clamp.SupportedRodSizes ) {
               // For example, a Double clamp with two rod sizes gets every Double palette of
               // either size, each attached on the rod brick for its own size.
               foreach ( var linkPalette in SupportedLinkagePalettes.Where( l => l.ConnectionType == clamp.ConnectionType && l.RodSize == supportedRodSize.RodSize ) ) {
                  // connect rods
                  clampBrick.GetBricksByRod( supportedRodSize.RodSize ).AddSuccessor( linkPalette.Brick );
               }
            }
            yield return clampBrick;
         }
      }
   }
}
