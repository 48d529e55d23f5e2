/*
 * Links a clamp to one rod size. Its id joins the clamp id and the rod caption, so clamp C1 with
 * M10 gives C1M10. It both provides and reports that rod's clamp base height.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data.Pipework;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class PipeClampLinkBrick : Brick
    {
        public PipeClampLinkBrick(PipeClamp clamp, RodSizeData rodSizeData) : base(clamp.DravarixId + rodSizeData.RodSize.Caption)
        {
            ProvidedStates.Add(AssemblyKitProperties.ClampBaseHeight.GetState(rodSizeData.BaseHeight));
            InformationStates.Add(AssemblyKitProperties.ClampBaseHeight.GetState(rodSizeData.BaseHeight));
        }
    }
}
