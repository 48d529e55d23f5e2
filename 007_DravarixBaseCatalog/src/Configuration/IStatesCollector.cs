/*
 * Holds a mutable collection of states providers and offers a Refresh call.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IStatesCollector
    {
        ICollection<IStatesProvider> StatesProviders { get; }

        void Refresh();
    }
}
