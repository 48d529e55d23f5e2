/*
 * Turns start bricks into pipe packages, using one package factory built from the config group for
 * each call. A non-geometrical brick is wrapped directly into one package; any other brick is
 * combined on its own by the brick combiner, which may yield several packages or none. The results
 * keep the order of the start bricks.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class PipePackageFactory
    {
        public static IList<PipePackage> GetFor(IConfigGroup configGroup, IBrick startBrick)
            => GetFor(configGroup, Enumerable.Repeat(startBrick, 1));

        public static IList<PipePackage> GetFor(IConfigGroup configGroup, IEnumerable<IBrick> startBricks)
        {
            var packageFactory = PipePackage.CreateFactory(configGroup);
            var packages = new List<PipePackage>();
            foreach (var startBrick in startBricks)
            {
                switch (startBrick)
                {
                    case NonGeometricalBrick ngBrick:
                        packages.Add(new NongeometricPipePackage(ngBrick));
                        break;

                    default:
                        packages.AddRange(BrickCombiner.GetFor(Enumerable.Repeat(startBrick, 1), packageFactory));
                        break;
                }
            }

            return packages;
        }
    }
}
