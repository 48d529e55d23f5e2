/*
 * Computes the state set for supporting one pipe point on an owning and pushes the result to
 * connected collectors. Apply is the step that does the work; until it runs, States is empty and
 * PipePreSelectionData is null.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Arrangement.PipeSupport
{
  public class PipeSupportAnalyser : IStatesProvider
  {
    public IPipePoint PipePoint { get; }

    public IPipeOwning Owning { get; }

    private IEnumerable<IGuiStatesProvider> GuiStatesProviders { get; }

    public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

    public StateSet States { get; private set; } = new StateSet();


    public PipeSupportAnalyser(
      IPipePoint pipePoint,
      IPipeOwning owning,
      IEnumerable<IGuiStatesProvider> guiStatesProvider)
    {
      PipePoint = pipePoint;
      Owning = owning;
      GuiStatesProviders = guiStatesProvider ?? Enumerable.Empty<IGuiStatesProvider>();
    }


    public IPipePreSelectionData PipePreSelectionData { get; private set; }



    public void Apply()
    {
      // Without a pipe point element, Apply leaves States and the pre-selection data unchanged and
      // refreshes nothing.
      if (PipePoint?.Element is null) return;

      PipePreSelectionData = new PipePreSelectionData(PipePoint, Owning);
      States = new PipeSupportStates(PipePreSelectionData).States;

      // Empty owning adds a clamping-gap state from its base width plus the states of its pipe
      // base type.
      if (Owning is EmptyPipeOwning empty)
      {
        States.Add(GapProperties.ClampingWidthGap.GetState(empty.BaseWidth));
        States.Add(empty.PipeBaseType.EmptyOwningStates);
      }

      // GUI providers contribute last, in enumeration order.
      foreach (var guiState in GuiStatesProviders) States.Add(guiState.States);

      // Hands the combined set back to the pre-selection data, so later consumers see the same
      // states.
      PipePreSelectionData.PreSelectionStates = States;

      // Collectors are queued for refresh only after States is complete.
      FilterStateManager.EnqueueRefreshables(ConnectedCollectors);
    }
  }
}
