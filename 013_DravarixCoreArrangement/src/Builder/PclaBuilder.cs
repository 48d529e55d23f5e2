/*
 * Supplies a clamp member's design values to the base builder, reading bore, screw-in depth and
 * outside diameter from the shared build context.
 */
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Arrangement.Builder {
    public class PclaBuilder : HangerMemberBuilder {
        public PclaBuilder(IPipeSupportBuildContext context, IHangerBrick brick) : base(context, brick) {
        }

        protected override double[] GetDesignParameters() {
            // Slot order: bore, outgoing bore, screw-in depth, outside diameter; the third slot
            // holds a depth here, not a height.
            return new double[]
            {
                Context.PreData.Bore, GetLeaveBore(), Context.PackageData.PclaToHeleScrewInDepth,
                Context.PreData.PipeOutsideDiameter
            };
        }
    }
}
