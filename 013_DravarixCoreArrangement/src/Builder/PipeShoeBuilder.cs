/*
 * Supplies a shoe member's design values, using the brick's physical height unless the brick
 * offers a variable height.
 */
using Dravarix.Core.Arrangement.PipeSupport;
using System.Linq;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Pipework.Build;


namespace Dravarix.Core.Arrangement.Builder {
    public class PipeShoeBuilder : HangerMemberBuilder {
        public PipeShoeBuilder(IPipeSupportBuildContext context, IHangerBrick brick) : base(context, brick) {
        }

        protected override double[] GetDesignParameters() {
            // A variable-height shoe adds the post-data adjusting height to its base height state
            // (0.0 given as default); e.g. base 100 plus adjusting 25 gives 125.
            double height = Brick.ProvidedStates.Contains(HangerMemberProperties.VariableHeight)
                ? Brick.ProvidedStates.GetStateOf(HangerMemberProperties.BaseHeight, 0.0) + Context.PostData.AdjustingHeight
                : Brick.PhysicalHeight;
            return new double[] {Context.PreData.Bore, GetLeaveBore(), height, Context.PreData.PipeOutsideDiameter};
        }
    }
}
