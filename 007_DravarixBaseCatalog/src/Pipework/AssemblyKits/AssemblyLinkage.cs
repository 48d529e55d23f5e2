/*
 * Defines assembly kit linkages and the bricks that carry their heights. AssemblyLinkageGroup
 * supplies per-rod-size maximum rod lengths and, through CreateLinkage, builds an
 * AssemblyKitLinkage for each linkage record. That linkage converts rod lengths into linking
 * distances and stores them on a LinkageBrick as information states, which AssemblyKitPackage
 * later reads back. Linkage is the base record of group, connection type, rod size and brick that
 * AssemblyClampGroup matches against its clamps.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Data.Pipework;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.PipeSize;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits {
   /// <summary>
   /// Provides linkages for assembly kits i.e. individual pipe supports can be linked via linkages
   /// Contains all data needed to build a range of linkages (<see cref="LinkageGroup"/>)
   /// </summary>
   public class AssemblyLinkageGroup : LinkageGroup {

      /// <summary>
      /// Fixed limits: the rod size is ignored, so every linkage in the group shares the same
      /// maximum and hanging maximum. A null limit leaves the matching state off the brick.
      /// </summary>
      public AssemblyLinkageGroup( string dravarixId, string caption, double? maximumRodLength = null, double? maximumHangingRodLength = null ) : base( dravarixId, caption ) {
         GetMaximumRodLength = _ => maximumRodLength;
         GetMaximumHangingRodLength = _ => maximumHangingRodLength;
      }

      /// <summary>
      /// Per-rod-size limits; a null function is replaced by one that returns null for every size.
      /// </summary>
      public AssemblyLinkageGroup( string dravarixId, string caption, Func<RodSize,double?> getMaximumRodLength, Func<RodSize,double?>? getMaximumHangingRodLength = null ) : base( dravarixId, caption ) {
         GetMaximumRodLength = getMaximumRodLength ?? ( _ => null );
         GetMaximumHangingRodLength = getMaximumHangingRodLength ?? ( _ => null );
      }
      private Func<RodSize, double?> GetMaximumRodLength { get; }
      private Func<RodSize, double?> GetMaximumHangingRodLength { get; }

      protected override Linkage CreateLinkage( string dravarixId, IFamily family, IPipeLinkageData linkageData ) {
         // ProvidedStates is read at creation time, so states must be added to the group before
         // CreateLinkages runs if they are to reach the bricks.
         return new AssemblyKitLinkage( dravarixId, family, this, linkageData, GetMaximumRodLength( linkageData.SupportedRodSize ), GetMaximumHangingRodLength( linkageData.SupportedRodSize ), ProvidedStates );
      }
   }

   public class AssemblyKitLinkage : Linkage {
      public AssemblyKitLinkage( string dravarixId, IFamily family, LinkageGroup group, IPipeLinkageData linkageData, double? maximumRodLength, double? maxHangingRodHeight, ICollection<IState> providedStates ) : base( group, linkageData.ConnectionType, linkageData.SupportedRodSize ) {
         // Each distance is base height plus rod length: a base of 40 with a minimum rod of 100
         // gives 140, and a maximum rod of 500 gives 540. A null maximum stays null.
         var minLinkingDistance = linkageData.BaseHeight + linkageData.MinimumRodLength;
         var maxLinkingDistance = maximumRodLength != null ? linkageData.BaseHeight + maximumRodLength : null;
         var maxHangingLinkDistance = maxHangingRodHeight != null ? linkageData.BaseHeight + maxHangingRodHeight : null;
         Brick = new LinkageBrick( new AttaData( dravarixId ), family, group, linkageData.BaseHeight, minLinkingDistance, maxLinkingDistance, maxHangingLinkDistance );
         if ( linkageData.Orientation != null ) {
            Brick.Demand( linkageData.Orientation );
         }
         // Fixation is both demanded and recorded as an information state, whereas orientation is
         // only demanded.
         if ( linkageData.Fixation != null) {
            Brick.Demand( linkageData.Fixation );
            Brick.InformationStates.Add( linkageData.Fixation );
         }

         foreach ( var providedState in providedStates ) {
            Brick.InformationStates.Add( providedState );
         }
         Brick.AddSuccessor( linkageData.Successor );
      }
   }

   public class LinkageBrick : PipeSupportBrick, IBuildablePipeBrick, IConfigGroupBrick {
      public LinkageBrick( IBaseData data, IFamily family, LinkageGroup group, double linkageBaseHeight, double minLinkageHeight, double? maxLinkageHeight, double? maxLinkageHangingHeight )
         : base( data ) {
         Group = group;
         InformationStates.Add( AssemblyKitProperties.LinkageBaseHeight.GetState( linkageBaseHeight ) );
         InformationStates.Add( AssemblyKitProperties.MinimumLinkageHeight.GetState( minLinkageHeight ) );
         // Only non-null maximums become states; AssemblyKitPackage reads a missing one as null.
         if ( maxLinkageHeight != null )
            InformationStates.Add( AssemblyKitProperties.MaximumLinkageHeight.GetState( maxLinkageHeight.Value ) );
         if ( maxLinkageHangingHeight != null )
            InformationStates.Add( AssemblyKitProperties.MaximumHangingLinkageHeight.GetState( maxLinkageHangingHeight.Value ) );
         // The identifier is added for the family, and the brick is then registered under its
         // blueprint.
         IdentifierOrNull = Identification.Identification.AddIdentifier( Data, family );
         IdentificationRegistry.Register( Data.Blueprint, this );
      }
      public LinkageGroup Group { get; }
      public IConfigGroup ConfigGroup => Group;
      public void Build( IPipeSupportBuildContext context ) {
         CatalogConfiguration.SubPipeworkBuilder.Build( this, context );
      }
   }

   public class Linkage {
      public Linkage( LinkageGroup group, ConnectionType connectionType, RodSize rodSize ) {
         Group = group;
         ConnectionType = connectionType;
         RodSize = rodSize;
      }

      public LinkageGroup Group { get; }
      public ConnectionType ConnectionType { get; }
      public RodSize RodSize { get; }
      /// <summary>
      /// Assigned by subclasses such as AssemblyKitLinkage; the base constructor leaves it null.
      /// </summary>
      public IDataBrick Brick { get; protected set; }
   }
}
