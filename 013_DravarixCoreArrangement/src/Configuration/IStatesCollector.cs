/*
 * Contract for objects that keep a collection of states providers and can refresh.
 * FilterStateManager edits that collection and calls Refresh after each change.
 */
using System.Collections.Generic;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Configuration
{
    public interface IStatesCollector
    {
        ICollection<IStatesProvider> StatesProviders { get; }

        void Refresh();
    }
}
