/*
 * Event arguments that carry a single synchronizable, set once at construction.
 */
using System;

namespace Dravarix.Base.Catalog.Synchronizing
{
    public class DisabledSynchronizableEventArgs: EventArgs
    {
        public DisabledSynchronizableEventArgs (ISynchronizable synchronizable)
        {
            Synchronizable = synchronizable;
        }

        public ISynchronizable Synchronizable { get; }
    }
}
