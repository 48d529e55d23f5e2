/*
 * Supplies a state set fixed once at construction by merging the information states of each brick
 * in a package; a null package leaves the set empty, and no collectors are connected at the start.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class FixedStatesProvider : IStatesProvider
    {
        public StateSet States { get; }

        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        public FixedStatesProvider(IPackage? package)
        {
            States = new StateSet();
            if (package is null)
                return;

            foreach (var brick in package.Bricks)
                States.Add(brick.InformationStates);
        }
    }
}
