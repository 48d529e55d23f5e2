/*
 * Acts as the start brick for one pipe clamp. It demands that the pipe's diameter lies in the
 * clamp's width range, using OutsideDiameterWithInlay when the clamp can have an inlay and
 * OutsideDiameter otherwise. It creates one link brick per supported rod size on demand and chains
 * each one as a successor.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Data.Pipework;

namespace Dravarix.Base.Catalog.Pipework.Base
{
    public class PipeClampBrick : PipeSupportStartBrick
    {
        public PipeClamp PipeClamp { get; }
        private readonly IDictionary<RodSize, RodSizeData> _rodSizeToData = new Dictionary<RodSize, RodSizeData>();
        private readonly IDictionary<RodSize, PipeClampLinkBrick> _linkBricks = new Dictionary<RodSize, PipeClampLinkBrick>();

        public PipeClampBrick(PipeClamp pipeClamp) : base(pipeClamp.Data, pipeClamp)
        {
            PipeClamp = pipeClamp;
            if (pipeClamp.CanHaveInlay)
            {
                Demand(PipeSupportProperties.OutsideDiameterWithInlay.RequireRange(pipeClamp.MinimumClampWidth, pipeClamp.MaximumClampWidth));
            }
            else
            {
                Demand(PipeSupportProperties.OutsideDiameter.RequireRange(pipeClamp.MinimumClampWidth, pipeClamp.MaximumClampWidth));
            }

            // Dictionary.Add throws on a repeated rod size. Keys compare by reference, so M16 and
            // AM16 stay separate entries.
            foreach (var rodSizeData in pipeClamp.SupportedRodSizes)
            {
                _rodSizeToData.Add(rodSizeData.RodSize, rodSizeData);
            }
        }

        /// <summary>
        /// The first request for a supported size creates the link brick, caches it and adds it as
        /// a successor once; later requests return the cached brick. A size missing from the clamp
        /// data throws ArgumentException.
        /// </summary>
        public PipeClampLinkBrick GetBricksByRod(RodSize rodSize)
        {
            if (_linkBricks.TryGetValue(rodSize, out var result))
            {
                return result;
            }
            if (_rodSizeToData.TryGetValue(rodSize, out var data))
            {
                var clampLinkBrick = new PipeClampLinkBrick(PipeClamp, data);
                _linkBricks.Add(data.RodSize, clampLinkBrick);
                AddSuccessor(clampLinkBrick);

                return clampLinkBrick;
            }
            throw new System.ArgumentException("The requested rod size of " + rodSize.Caption + " is not supported");
        }
    }
}
