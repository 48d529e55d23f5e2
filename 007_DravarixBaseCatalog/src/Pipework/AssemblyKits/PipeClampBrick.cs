/*
 * Start brick for one pipe clamp. It demands that the pipe's outside diameter, measured with the
 * inlay when the clamp allows one, lies within the catalog clamping range widened by the clamp's
 * tolerances. It also records the height mode, and it creates one link brick per supported rod
 * size on demand and adds it as a successor.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework.AssemblyKits
{
    public class PipeClampBrick : PipeSupportStartBrick, IConfigGroupBrick
    {
        private readonly IDictionary<RodSize, RodSizeData> _rodSizeToData = new Dictionary<RodSize, RodSizeData>();
        private readonly IDictionary<RodSize, PipeClampLinkBrick> _linkBricks = new Dictionary<RodSize, PipeClampLinkBrick>();

        public PipeClampBrick(PipeClamp pipeClamp)
            : base(pipeClamp.Data, pipeClamp.Family, pipeClamp, null)
        {
            PipeClamp = pipeClamp;
            // With a catalog range of 57-60 and tolerances of 1 and 2, diameters from 56 to 62 are
            // accepted; the clamp's ClampingTolerances must already be set.
            double min = pipeClamp.CatalogMinClampWidth - pipeClamp.ClampingTolerances.MinClampWidthTolerance;
            double max = pipeClamp.CatalogMaxClampWidth + pipeClamp.ClampingTolerances.MaxClampWidthTolerance;
            if (pipeClamp.CanHaveInlay)
                Demand(PipeSupportProperties.OutsideDiameterWithInlay.RequireRange(min, max, 0, true, true));
            else
                Demand(PipeSupportProperties.OutsideDiameter.RequireRange(min, max, 0, true, true));

            foreach (var rodSize in pipeClamp.SupportedRodSizes) {
                // Dictionary.Add throws if the clamp data lists the same rod size twice.
                _rodSizeToData.Add(rodSize.RodSize, rodSize);
            }

            InformationStates.Add(pipeClamp.HeightMode == HeightMode.CenterDistance ? PipeSupportProperties.CenterlineDistanceHeightMode : PipeSupportProperties.PipeClearanceHeightMode);
            ConfigGroup = PipeClamp.Group;
        }

        public PipeClamp PipeClamp { get; }
        public IConfigGroup ConfigGroup { get; }

        public PipeClampLinkBrick GetBricksByRod(RodSize rodSize)
        {
            // Link bricks are cached per rod size, so each one is created and added as a successor
            // only once; a rod size the clamp does not support throws.
            if (_linkBricks.TryGetValue(rodSize, out PipeClampLinkBrick item))
                return item;

            if (_rodSizeToData.TryGetValue(rodSize, out RodSizeData rodData)) {
                var linkBrick = new PipeClampLinkBrick(PipeClamp, rodData);
                _linkBricks.Add(rodData.RodSize, linkBrick);
                AddSuccessor(linkBrick);
                return linkBrick;
            }

            throw new ArgumentException("The requested rod size of " + rodSize.Caption + " is not supported");
        }
    }
}
