/*
 * Records a linkage brick's height limits as information states and turns a missing maximum height
 * into a hanging demand.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class LinkageBrick : PipeSupportBrick
    {
        public LinkagePaletteGroup Group { get; }

        public LinkageBrick(IBaseData data, LinkagePaletteGroup group, double baseHeight, double minimumHeight, double maximumHeight, double maximumHangingHeight) : base(data)
        {
            Group = group;
            InformationStates.Add(AssemblyKitProperties.LinkageBaseHeight.GetState(baseHeight));
            InformationStates.Add(AssemblyKitProperties.MinimumLinkageHeight.GetState(minimumHeight));
            // A negative limit means no limit, and its state is left out. With maximumHeight -1
            // and maximumHangingHeight 500, only the base, the minimum and the hanging maximum of
            // 500 are recorded, and the check below then demands IsHanging.
            if (maximumHeight >= 0)
            {
                InformationStates.Add(AssemblyKitProperties.MaximumLinkageHeight.GetState(maximumHeight));
            }
            if (maximumHangingHeight >= 0)
            {
                InformationStates.Add(AssemblyKitProperties.MaximumHangingLinkageHeight.GetState(maximumHangingHeight));
            }

            if (maximumHeight < 0)
            {
                Demand(PipeSupportProperties.IsHanging);
            }
        }
    }
}
