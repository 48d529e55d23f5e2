/*
 * Turns assembly clamp groups into assembly kit packages. GetFor wraps the groups in a brick row
 * factory, whose stub function seeds one BrickRow per start brick of each group. It passes that
 * factory, together with this package factory, to BrickCombiner. This factory wraps the bricks of
 * each row it receives in an AssemblyKitPackage.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits {
   public class AssemblyKitPackageFactory : PackageFactory<BrickRow> {
      public AssemblyKitPackageFactory() : base( PackageFactoryFunc ) { }

      public static IList<IPackage> GetFor( IEnumerable<AssemblyClampGroup> clampGroups ) {
         var brickRowFactory = new AssemblyKitBrickRowFactory( clampGroups );
         var packageFactory = new AssemblyKitPackageFactory();
         // ToList materialises the combiner's sequence once, so callers receive a fixed list.
         return BrickCombiner.GetFor( brickRowFactory, packageFactory ).ToList();
      }

      private static AssemblyKitPackage PackageFactoryFunc( BrickRow brickRow ) {
         return new AssemblyKitPackage( brickRow.Bricks );
      }
      private class AssemblyKitBrickRowFactory : BrickRowFactory<AssemblyClampGroup, BrickRow> {
         public AssemblyKitBrickRowFactory( IEnumerable<AssemblyClampGroup> brickSources ) :
            base( brickSources, BrickRowStubsFactoryFunc, BrickRow.ExtendTowardsStartFunc, BrickRow.ExtendTowardsEndFunc ) {
         }

         private static IEnumerable<BrickRow> BrickRowStubsFactoryFunc( AssemblyClampGroup clampGroup ) {
            foreach ( var startBrick in clampGroup.GetStartBricks() ) {
               // A start brick of another type is only logged, and its row is still produced.
               if ( startBrick is not PipeSupportStartBrick ) {
                 DravarixLog.Error( "Assembly Kits expect a pipe support as start brick, but got " + startBrick.Caption );
               }

               yield return new BrickRow( startBrick );
            }
         }
      }
   }
}
