/*
 * Builds the filter state set for one pipe point. Apply derives pre-selection data from the point
 * and its owning, and takes the support states from that data. It then adds extra states for an
 * empty owning and the states of every GUI states provider, writes the combined set back onto the
 * pre-selection data and queues the connected collectors for refresh. When the point or its
 * element is null, Apply returns early and the previous States and pre-selection data stay in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.PipeSupport
{
    public class PipeSupportAnalyser : IStatesProvider
    {
        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();
        public StateSet States { get; private set; } = new StateSet();

        public PipeSupportAnalyser(IPipePoint pipePoint, IPipeOwning owning, IEnumerable<IGuiStatesProvider> guiStatesProvider)
        {
            PipePoint = pipePoint;
            Owning = owning;
            // A null provider sequence becomes an empty one, so the loop in Apply needs no null
            // check.
            GuiStatesProviders = guiStatesProvider ?? Enumerable.Empty<IGuiStatesProvider>();
        }

        public IPipePoint PipePoint { get; }
        public IPipeOwning Owning { get; }
        private IEnumerable<IGuiStatesProvider> GuiStatesProviders { get; }
        public IPipePreSelectionData PipePreSelectionData { get; private set; }

        public void Apply()
        {
            if (PipePoint?.Element == null)
                return;

            PipePreSelectionData = new PipePreSelectionData(PipePoint, Owning);
            States = new PipeSupportStates(PipePreSelectionData).States;

            // Empty owning context
            if (Owning is EmptyPipeOwning emptyCtx) {
                States.Add(Profiles.GapProperties.ClampingWidthGap.GetState(emptyCtx.BaseWidth));
                States.Add(emptyCtx.PipeBaseType.EmptyOwningStates);
            }

            // Pass on collected GUI states of provider pages
            foreach (var provider in GuiStatesProviders) {
                States.Add(provider.States);
            }

            PipePreSelectionData.PreSelectionStates = States;

            FilterStateManager.EnqueueRefreshables(ConnectedCollectors);
        }
    }
}
