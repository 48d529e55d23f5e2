/*
 * Builds full-block packages from full-block groups. Each group geometry becomes a stub brick row,
 * the brick combiner extends rows towards start and end, and each finished row becomes a
 * full-block package. Optionally, the row families of packages whose first full-block brick shares
 * a parent family are then linked as relatives.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class FullblockPackageFactory : PackageFactory<BrickRow>
    {
        private FullblockPackageFactory() : base(PackageFactoryFunc)
        {

        }

        public static IList<IPackage> GetFor(IEnumerable<IFullblockGroup> fullblockGroups, bool withFamilyRelations = true)
        {
            var brickRowFactory = new FullblockBrickRowFactory(fullblockGroups);
            var factory = new FullblockPackageFactory();
            var packages = BrickCombiner.GetFor(brickRowFactory, factory).ToList();
            if (withFamilyRelations)
            {
                IDictionary<IFamily, HashSet<RowFamily>> rowFamiliesByParent = new Dictionary<IFamily, HashSet<RowFamily>>();
                // Groups row families by the family of the first full-block brick's identifier;
                // the hash set drops repeats.
                foreach (var package in packages.Cast<PipePackage>())
                {
                    var parent = package.Bricks.OfType<FullblockBrick>().First().IdentifierOrNull.Family;
                    if (!rowFamiliesByParent.TryGetValue(parent, out var set))
                    {
                        set = rowFamiliesByParent[parent] = new HashSet<RowFamily>();
                    }
                    set.Add(package.Family);
                }

                foreach (var rowFamilies in rowFamiliesByParent.Values)
                {
                    // Each set of sibling row families is related only within itself, never across
                    // parent families.
                    FamilyRelations.AddRelatives(rowFamilies);
                }
            }

            return packages;
        }
        
        private static FullblockPackage PackageFactoryFunc(BrickRow brickRow)
        {
            return new FullblockPackage(brickRow.Bricks);
        }

        private class FullblockBrickRowFactory : BrickRowFactory<IFullblockGroup, BrickRow>
        {
            public FullblockBrickRowFactory(IEnumerable<IFullblockGroup> brickSources)
                : base(brickSources, BrickRowStubsFactoryFunc, BrickRow.ExtendTowardsStartFunc, BrickRow.ExtendTowardsEndFunc)
            {
            }

            private static IEnumerable<BrickRow> BrickRowStubsFactoryFunc(IFullblockGroup group)
            {
                // One brick and stub row per geometry; rows are produced lazily as the combiner
                // enumerates them.
                foreach (var geometry in group.Geometries)
                {
                    var brick = new FullblockBrick(group, geometry);

                    // Grouped properties become one information state per group with a demand for
                    // one of them. For example, A and B in group G plus ungrouped C give the
                    // states {A, B} and {C}, demanding one of A or B, and C itself.
                    foreach (var stateGrouping in group.PresentProperties
                                 .Where(p => p.Group != null)
                                 .GroupBy(p => p.Group))
                    {
                        brick.InformationStates.Add(stateGrouping);
                        brick.DemandOneOf(stateGrouping.ToArray());
                    }

                    foreach (var presentProperty in group.PresentProperties.Where(p => p.Group == null))
                    {
                        brick.InformationStates.Add(new[] {presentProperty});
                        brick.Demand(presentProperty);
                    }

                    // Manipulations run last, so they see the states and demands already set.
                    foreach (var manipulation in group.BrickManipulations)
                    {
                        manipulation(brick);
                    }

                    yield return new BrickRow(brick);
                }
            }
        }
    }
}
