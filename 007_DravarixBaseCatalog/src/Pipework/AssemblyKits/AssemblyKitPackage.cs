/*
 * Turns the heights recorded on an assembly kit's linkage bricks into a soft height requirement.
 * After the base finish, Finish takes the first clamp brick, the first clamp-link brick and the
 * first linkage brick. If any of them is absent, it logs an error and adds nothing. The clamp
 * brick's height-mode state then decides whether the requirement targets the centerline or the
 * pipe clearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.Build;
namespace Dravarix.Base.Catalog.Pipework.AssemblyKits {
   public class AssemblyKitPackage : PipePackage {
      internal AssemblyKitPackage( IEnumerable<IBrick> bricks ) : base( bricks ) { }

      public override void Finish() {
         base.Finish();

         var clampBrick = Bricks.OfType<PipeClampBrick>().FirstOrDefault();
         var linkageClampBrick = Bricks.OfType<PipeClampLinkBrick>().FirstOrDefault();
         var linkageBrick = Bricks.OfType<LinkageBrick>().FirstOrDefault();

         if ( clampBrick == null || linkageClampBrick == null || linkageBrick == null ) {
           DravarixLog.Error( "Missing Pipe Clamp or Linkage in Assembly Kit package." );
            return;
         }

         // A missing base height or minimum height counts as 0, while a missing maximum stays
         // null.
         var factor = linkageClampBrick.InformationStates.GetStateOf( AssemblyKitProperties.ClampBaseHeight, 0d );
         var linkageHeightOffset = linkageBrick.InformationStates.GetStateOf( AssemblyKitProperties.MinimumLinkageHeight, 0d );
         var maxLinkageHeightOffset = linkageBrick.InformationStates.GetStateOf( AssemblyKitProperties.MaximumLinkageHeight, default( double? ) );
         var maxLinkageHangingHeightOffset = linkageBrick.InformationStates.GetStateOf( AssemblyKitProperties.MaximumHangingLinkageHeight, default( double? ) );

         // Example: a clamp base height of 50 and a minimum linkage height of 200 give 250.
         // Because the maximums are nullable, an unset maximum leaves its distance null.
         var centerLine = factor + linkageHeightOffset;
         var minLinkingDistance = factor + maxLinkageHeightOffset;
         var maxLinkingDistance = factor + maxLinkageHangingHeightOffset;
         // If the clamp carries neither height-mode state, no requirement is added.
         if ( clampBrick.InformationStates.Contains( PipeSupportProperties.CenterlineDistanceHeightMode ) ) {
            SoftRequirements.Add( PipeSupportProperties.Centerline.Require( centerLine, minLinkingDistance, maxLinkingDistance ) );
         } else if ( clampBrick.InformationStates.Contains( PipeSupportProperties.PipeClearanceHeightMode ) ) {
            SoftRequirements.Add( PipeSupportProperties.PipeClearance.Require( centerLine, minLinkingDistance, maxLinkingDistance ) );
         }
      }
   }
}
