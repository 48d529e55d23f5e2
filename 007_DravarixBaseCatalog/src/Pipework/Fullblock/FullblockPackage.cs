/*
 * Finishes a package of fullblock and steel clamp bricks by adding a soft clearance requirement.
 * The requirement comes from the shoe geometry plus any clamp height. It runs after the base
 * finish, and uses only the first fullblock brick and the first steel clamp brick found. Which
 * property is constrained depends on a state the shoe brick provides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class FullblockPackage : PipePackage
    {
        internal FullblockPackage(IEnumerable<IBrick> bricks) : base(bricks)
        {
        }
        
        public override void Finish()
        {
            base.Finish();
            
            var shoe = Bricks
                .OfType<FullblockBrick>()
                .FirstOrDefault();

            var clamps = Bricks
                .OfType<SteelClampBrick>()
                .FirstOrDefault();

            // Without a shoe the package is logged and left without a clearance requirement; a
            // missing clamp brick is allowed and just contributes height 0.
            if (shoe is null)
            {
                DravarixLog.Error("Missing Pipe Shoe in Pipe Shoe package.");
                return;
            }

            // A shoe that does not provide this mode state is constrained on pipe clearance; one
            // that provides it is constrained on centerline.
            var isCenterlineSupport = !shoe.ProvidedStates.Contains(PipeSupportProperties.CenterlineDistanceHeightMode);
            var minimumPipeClearance = shoe.Geometry.MinimumPipeClearance;
            var maximumPipeClearance = shoe.Geometry.MaximumPipeClearance;
            var hangingClearance = shoe.Geometry.MaximumHangingPipeClearance ?? 0;
            var clampHeight = 0D;
            // Hang clamp height is preferred and reduced by the shoe plate height, e.g. 120 minus
            // a 20 plate gives 100. Otherwise steel clamp height is used unchanged.
            if (clamps?.ProvidedStates.TryGetStateOf(PipeShoeProperties.HangClampHeight, out double hangClampHeight) == true)
                clampHeight = hangClampHeight - shoe.Geometry.ShoePlateHeight;
            else if (clamps?.ProvidedStates.TryGetStateOf(PipeShoeProperties.SteelClampHeight, out double steelClampHeight) == true)
                clampHeight = steelClampHeight;

            // Both bounds shift by the clamp height, e.g. clearance 50 to 150 with clamp height
            // 100 gives 150 to 250.
            var min = minimumPipeClearance + clampHeight;
            var max = maximumPipeClearance + clampHeight;
            if (isCenterlineSupport)
            {
                // A positive hanging clearance is passed as a third value, shifted by the same
                // clamp height.
                if (hangingClearance > 0)
                {
                    SoftRequirements.Add(PipeSupportProperties.PipeClearance
                        .Require(min, max, hangingClearance + clampHeight, null, 0, true, true));
                }
                else if (!(Math.Abs(min - max) < 0.05))
                {
                    SoftRequirements.Add(PipeSupportProperties.PipeClearance
                        .Require(min, max, null, null, 0, true, true));
                }
                else
                {
                    SoftRequirements.Add(PipeSupportProperties.PipeClearance
                        .Require(min, max, null, null, 1, true, true));
                }
            }
            else
            {
                // Mirrors the branches above on the centerline property, with the same thresholds
                // and arguments.
                if (hangingClearance > 0)
                {
                    SoftRequirements.Add(PipeSupportProperties.Centerline
                        .Require(min, max, hangingClearance + clampHeight, null, 0, true, true));
                }
                else if (!(Math.Abs(min - max) < 0.05))
                {
                    SoftRequirements.Add(PipeSupportProperties.Centerline
                        .Require(min, max, null, null, 0, true, true));
                }
                else
                {
                    SoftRequirements.Add(PipeSupportProperties.Centerline
                        .Require(min, max, null, null, 1, true, true));
                }
            }
        }
    }
}
