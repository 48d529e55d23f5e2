/*
 * Builds the catalog brick for one fullblock geometry of a group. The constructor passes
 * attachment data to the base: the item id, and a picture name that falls back to the family id.
 * It then records information states from the geometry, demands a clamp-width range and the
 * group's own requirements, and finally attaches the successor bricks the group supplies for this
 * geometry. The brick keeps the group and geometry so later code, such as the package, can read
 * geometry values back from it.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class FullblockBrick : PipeSupportStartBrick, IConfigGroupBrick
    {
        public readonly IFullblockGroup Group;
        public readonly IFullblockGeometry Geometry;

        public FullblockBrick(
            IFullblockGroup group,
            IFullblockGeometry geometry,
            string? picName = default)
            : base(new AttaData(geometry.ItemDravarixId, picName ?? group.Family.DravarixId), group.Family, geometry)
        {
            Group = group;
            Geometry = geometry;

            // The group and geometry are passed in explicitly rather than read from the fields, so
            // these helpers do not depend on field assignment order.
            SetStates(group, geometry);
            SetRequirements(group, geometry);

            this.AddSuccessors(group.GetSuccessors(geometry));
        }

        public IConfigGroup ConfigGroup => Group;

        /// <summary>
        /// Adds only states whose source value is meaningful, so a geometry without shoe data or
        /// inlay support contributes no states for them.
        /// </summary>
        private void SetStates(IFullblockGroup group, IFullblockGeometry geometry)
        {
            // A width of zero or below is treated as absent; a missing drill width reaches here as
            // 0 and is skipped the same way.
            if (geometry.ShoePlateWidth > 0)
            {
                InformationStates.Add(
                    PipeShoeProperties.PipeShoePlateWidth.GetState(geometry.ShoePlateWidth)
                );
            }

            if (geometry.ShoeDrillWidth > 0)
            {
                InformationStates.Add(
                    PipeShoeProperties.PipeShoeDrillWidth.GetState(geometry.ShoeDrillWidth)
                );
            }

            if (geometry.ShoePlateHeight > 0)
            {
                InformationStates.Add(
                    PipeShoeProperties.PipeShoePlateHeight.GetState(geometry.ShoePlateHeight)
                );
            }

            // Inlay states are added as a set: the flag plus band width and clamp count, which an
            // inlay lookup can use later.
            if (geometry.CanHaveInlay)
            {
                InformationStates.Add(PipeSupportProperties.CanHaveInlay);
                InformationStates.Add(
                    PipeSupportProperties.BandWidth.GetState(geometry.BandWidth)
                );
                InformationStates.Add(
                    PipeSupportProperties.ClampCount.GetState(geometry.ClampCount)
                );
            }
        }

        private void SetRequirements(IFullblockGroup group, IFullblockGeometry geometry)
        {
            // Tolerances are computed against every geometry of the group, so they can depend on
            // this geometry's neighbours in the group.
            var tolerance = group.ToleranceCalculator.CalculateTolerances(
                geometry,
                group.Geometries);

            // The catalog range is widened on both ends, for example min 48 and max 57 with
            // tolerances 2 and 3 give a demanded range of 46 to 61.
            var minClamp = geometry.CatalogMinClampWidth - tolerance.MinClampWidthTolerance;
            var maxClamp = geometry.CatalogMaxClampWidth + tolerance.MaxClampWidthTolerance;

            // With inlay support the range applies to the diameter including inlay, otherwise to
            // the bare outside diameter; exactly one of the two is demanded.
            if (geometry.CanHaveInlay)
            {
                Demand(
                    PipeSupportProperties.OutsideDiameterWithInlay
                        .RequireRange(minClamp, maxClamp, 0, true, true)
                );
            }
            else
            {
                Demand(
                    PipeSupportProperties.OutsideDiameter
                        .RequireRange(minClamp, maxClamp, 0, true, true)
                );
            }

            // Group-wide requirements are added after the geometry range, so every brick of the
            // group carries them.
            foreach (var requirement in group.Requirements)
            {
                Demand(requirement);
            }
        }
    }
}
