/*
 * Package providers for pipe supports. Each InitializeWith refills the filterable list with every
 * package in PipePackageRegistry and then connects a FixedStatesProvider through
 * FilterStateManager, so the list is filtered by a fixed state set. The registry must be filled
 * through SetPackages before InitializeWith runs. StateBasedPipePackageProvider uses the states
 * passed to its constructor. FixedPipePackageProvider takes its states from the bricks of the
 * package whose Id matches the row, or else from the fallback package.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public class StateBasedPipePackageProvider : FilterablePackageProvider, IPipePackageProvider
  {
    private readonly IState[] _states;

    public StateBasedPipePackageProvider(params IState[] states)
    {
      _states = states;
    }

    public void InitializeWith(RowIdentifier rowIdentifier)
    {
      // The row identifier is not used here; the filter comes only from the constructor states.
      RefillWith(PipePackageRegistry.AllFilterablePackages);
      var myStates = new FixedStatesProvider(_states);
      FilterStateManager.Connect(this, myStates);
    }
  }

  public sealed class FixedPipePackageProvider : FilterablePackageProvider, IPipePackageProvider
  {
    public FixedPipePackageProvider(IPackage fallbackPackage = null)
    {
      FallbackPackageOrNull = fallbackPackage;
    }

    private IPackage FallbackPackageOrNull { get; }

    public void InitializeWith(RowIdentifier rowIdentifier)
    {
      RefillWith(PipePackageRegistry.AllFilterablePackages);
      // If no Id matches and there is no fallback, null reaches FixedStatesProvider, which then
      // supplies an empty state set.
      var chosenPackage = PipePackageRegistry.AllFilterablePackages
        .FirstOrDefault(p => p.Id.Equals(rowIdentifier));
      var myStates = new FixedStatesProvider(chosenPackage ?? FallbackPackageOrNull);
      FilterStateManager.Connect(this, myStates);
    }
  }

  public class FixedStatesProvider : IStatesProvider
  {
    public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

    public FixedStatesProvider(IPackage package)
    {
      States = new StateSet();
      if (package == null)
      {
        return;
      }

      // The information states of every brick are merged into one set.
      foreach (var brick in package.Bricks)
      {
        States.Add(brick.InformationStates);
      }
    }

    public FixedStatesProvider(params IState[] states)
    {
      States = new StateSet(states);
    }

    public StateSet States { get; }
  }
}
