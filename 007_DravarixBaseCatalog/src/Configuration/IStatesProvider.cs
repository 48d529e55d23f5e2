/*
 * Provides a state set and lists the collectors connected to it.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IStatesProvider
    {
        IList<IStatesCollector> ConnectedCollectors { get; }

        StateSet States { get; }
    }
}
