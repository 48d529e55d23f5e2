/*
 * Link brick for one clamp and rod size, identified by the clamp id followed by the rod size id,
 * that both provides and records the rod's clamp base height as a state.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.PipeSize;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    public class PipeClampLinkBrick : Brick
    {
        public PipeClampLinkBrick(PipeClamp clamp, RodSizeData rodSizeData) : base(clamp.DravarixId + rodSizeData.RodSize.Id)
        {
            ProvidedStates.Add(AssemblyKitProperties.ClampBaseHeight.GetState(rodSizeData.BaseHeight));
            InformationStates.Add(AssemblyKitProperties.ClampBaseHeight.GetState(rodSizeData.BaseHeight));
        }
    }
}
