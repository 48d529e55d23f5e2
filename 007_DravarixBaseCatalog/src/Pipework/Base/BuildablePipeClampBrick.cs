/*
 * Turns a pipe clamp brick into one that can be built. The constructor records how the clamp's
 * height is measured, gives the brick an identifier from its data and the clamp's family, and
 * registers it under its blueprint. Build then hands the brick and context to the injected
 * builder.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class BuildablePipeClampBrick : PipeClampBrick, IBuildablePipeBrick
    {
        private readonly IPipeworkBuilder _builder;

        public BuildablePipeClampBrick(IPipeworkBuilder builder, PipeClamp pipeClamp) : base(pipeClamp)
        {
            _builder = builder;
            // Only HeightMode.CenterDistance selects the centerline state; every other height mode
            // falls to the clearance state.
            InformationStates.Add(pipeClamp.HeightMode == HeightMode.CenterDistance
                ? PipeSupportProperties.CenterlineDistanceHeightMode
                : PipeSupportProperties.PipeClearanceHeightMode);
            IdentifierOrNull = Identification.Identification.AddIdentifier(Data, pipeClamp.Family);
            IdentificationRegistry.Register(Data.Blueprint, this);
        }

        public void Build(IPipeSupportBuildContext context)
        {
            _builder.Build(this, context);
        }
    }
}
