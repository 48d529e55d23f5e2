using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Core.Construction.Synchronizing;
using Dravarix.Core.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Core.Construction.UserInterface
{
    /// <summary>
    /// Provides methods to support a <see cref="PmlUserControl"/> with synchronization.
    /// </summary>
    public class SynchronizablePmlUserControl : PmlUserControl
    {
        /// <summary>
        /// Gets or sets the synchronizer of this control.
        /// </summary>
        protected Synchronizer Synchronizer { get; set; }

        /// <summary>
        /// Initializes the source with the passed <paramref name="synchronizer"/>.
        /// </summary>
        /// <param name="synchronizer"></param>
        public virtual void InitializeSynchronizer(Synchronizer synchronizer)
        {
            Synchronizer = synchronizer;
        }

        /// <summary>
        /// Synchronizes the relatives of the passed <paramref name="synchronizables"/>.
        /// </summary>
        /// <param name="synchronizables">The synchronizable objects which have changed.</param>
        protected void UpdateRelatedOf(IEnumerable<ISynchronizable> synchronizables) => Synchronizer.UpdateRelatedOf(synchronizables.ToList());

        /// <summary>
        /// Synchronizes the relatives of the passed <paramref name="synchronizables"/>.
        /// </summary>
        /// <param name="synchronizables">The synchronizable objects which have changed.</param>
        protected void UpdateRelatedOf(params ISynchronizable[] synchronizables)
        {
            Synchronizer.UpdateRelatedOf(synchronizables);
        }

        /// <summary>
        /// Executes the passed <paramref name="body"/> and synchronizes the relatives of the specified <paramref name="synchronizable"/> object.
        /// </summary>
        /// <param name="synchronizable">The synchronizable object which has changed.</param>
        /// <param name="body">The action to be executed.</param>
        protected void ExecuteAndSyncAndRefresh(ISynchronizable synchronizable, Action body)
        {
            if (Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
                                                        {
                                                            body();
                                                            UpdateRelatedOf(synchronizable);
                                                        });
        }

        /// <summary>
        /// Executes the passed <paramref name="body"/> and requests a reload from the synchronizer.
        /// </summary>
        /// <param name="body">The action to be executed.</param>
        protected void ExecuteAndSyncAndReload(Action body = null)
        {
            if (Blocked)
            {
                return;
            }

            ExceptionHandling.WarnAndIgnoreException(() =>
                                                        {
                                                            body?.Invoke();
                                                            Synchronizer.RequestReload();
                                                        });
        }
    }
}
