/*
 * Wraps the disabled ISynchronizable as event data so handlers receive it through the standard
 * EventHandler signature.
 */
using System;
using Dravarix.Base.Catalog.Synchronizing;

namespace Dravarix.Core.Construction.Synchronizing
{
    public class DisabledSynchronizableEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the disabled <see cref="ISynchronizable"/>.
        /// </summary>
        public ISynchronizable Synchronizable { get; }

        /// <summary>
        /// Stores the argument as given; null is not rejected.
        /// </summary>
        public DisabledSynchronizableEventArgs(ISynchronizable synchronizable)
        {
            Synchronizable = synchronizable;
        }
    }
}
