/*
 * Maps each managed addin element to the synchronizable that owns it and propagates rebuilds along
 * their relations. Each update entry point seeds a FIFO queue. ExecuteUpdate pops entries one at a
 * time, rebuilds an entry only if it requires a build, and then queues the managed synchronizables
 * behind its related elements. A run ends when the queue is empty or the build budget is spent,
 * and every run finishes by raising UpdateExecuted and setting an undo mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Addin;

namespace Dravarix.Base.Catalog.Synchronizing
{
    public class Synchronizer
    {
        /// <summary>
        /// Queue for a single update run. It accepts only synchronizables from the snapshot given
        /// at construction and holds each at most once while pending; an entry can be queued again
        /// after it has been popped.
        /// </summary>
        private class UpdateList
        {
            private List<ISynchronizable> PendingUpdates { get; } = new List<ISynchronizable>();

            public UpdateList(IEnumerable<ISynchronizable> managedElements)
            {
                ManagedSynchros = new HashSet<ISynchronizable>(managedElements);
            }

            private HashSet<ISynchronizable> ManagedSynchros { get; }

            public bool HasWork => PendingUpdates.Any();

            public void Merge (IEnumerable<ISynchronizable> synchronizables)
            {
                foreach (var synchronizable in synchronizables)
                {
                    if (ManagedSynchros.Contains(synchronizable) && !PendingUpdates.Contains(synchronizable))
                        PendingUpdates.Add(synchronizable);
                }
            }

            public ISynchronizable Pop()
            {
                var pendingUpdate = PendingUpdates.FirstOrDefault();

                var synchro = pendingUpdate;
                // Merge keeps the entries unique, so this loop removes just the head. Pop returns
                // null only when the queue is empty.
                while (synchro != null && synchro.Equals(PendingUpdates.FirstOrDefault()))
                {
                    PendingUpdates.RemoveAt(0);
                }
                return synchro;
            }
        }

        /// <summary>
        ///     <see cref="IEnumerable{IAddinElement}"/>
        /// </summary>
        public IEnumerable<IAddinElement> ManagedElements => ElementSynchronizableDict.Keys;

        /// <summary>
        ///     <see cref="IEnumerable{IAddinElement}"/>
        /// </summary>
        public IEnumerable<IAddinElement> ManagElementsAndRelatedElements => ManagedElements.Concat (ElementSynchronizableDict.Values.SelectMany (s => s.RelatedElements));

        /// <summary>
        /// Keyed by each object's IdentificationElement, so adding a second object with the same
        /// element replaces the first.
        /// </summary>
        private IDictionary<IAddinElement, ISynchronizable> ElementSynchronizableDict { get; } = new Dictionary<IAddinElement, ISynchronizable>();

        /// <summary>
        /// Static, so all synchronizers share it. The per-run budget is this value times the number
        /// of managed objects; for example, 5 objects give 100 queue pops.
        /// </summary>
        public static int MaxBuilds { get; set; } = 20;

        public event EventHandler<EventArgs> UpdateExecuted;

        public Action RequestReload { get; set; } = () => { };

        /// <summary>
        ///     <param name="managedObjects"> of type <see cref="ISynchronizable"/></param>
        /// </summary>
        public void AddManagedObjects(IEnumerable<ISynchronizable> managedObjects)
        {
            foreach (var synchronizable in managedObjects)
            {
                AddManagedObject(synchronizable);
            }
        }

        public void AddManagedObject(ISynchronizable managedObject)
        {
            if (managedObject == null) throw new ArgumentNullException(nameof(managedObject));

            // A null IdentificationElement throws. An element that is already managed logs a
            // warning and is then remapped to the new object.
            var managedElement = managedObject.IdentificationElement ?? throw new NullReferenceException("IdentificationElement of managedObject must not be null.");
            if (ElementSynchronizableDict.TryGetValue(managedElement, out var previous))
                DravarixLog.Warning($"{managedElement} was already managed by {previous}. This will be overwritten, now.");
            
            ElementSynchronizableDict[managedElement] = managedObject;
        }

        public void RemoveElement(IAddinElement element)
        {
            if (!ElementSynchronizableDict.ContainsKey(element))
            {
                DravarixLog.Warning($"Element {element} cannot be removed, since it is not managed");
                return;
            }
            ElementSynchronizableDict.Remove(element);
        }

        public ISynchronizable GetObjectForElementOrNull(IAddinElement element)
        {
            // Null is checked first because a Dictionary lookup with a null key would throw.
            return element == null || !ElementSynchronizableDict.ContainsKey(element) ? null : ElementSynchronizableDict[element];
        }

        /// <summary>
        ///     <typeparam name="T"> must inherit from <see cref="ISynchronizable"/> </typeparam>
        /// </summary>
        /// <returns> Objects to create addin elements from </returns>
        public IEnumerable<T> GetObjectsOfType<T>() where T : ISynchronizable => ElementSynchronizableDict.Values.OfType<T>();

        public void UpdateAll()
        {
            foreach (var synchronizable in ElementSynchronizableDict.Values)
            {
                synchronizable.ForceRebuild = true;
            }
            ExecuteUpdate(ElementSynchronizableDict.Values);
        }

        /// <summary>
        ///     update based on change of managedObject
        /// </summary>
        public void UpdateRelatedOf(ISynchronizable managedObject)
        {
            // Only the related objects are queued, not managedObject itself. A null or unmanaged
            // object does nothing.
            if (managedObject != null && ElementSynchronizableDict.Values.Contains(managedObject))
                ExecuteUpdate(GetRelatedSynchrosOf(managedObject));
        }

        public void UpdateRelatedOf (ICollection<ISynchronizable> synchros)
        {
            var allRelated = new List<ISynchronizable>();
            var rebuildAgain = new List<ISynchronizable>();

            foreach (var synchro in synchros)
            {
                foreach (var related in GetRelatedSynchrosOf(synchro))
                {
                    // Related objects that are also in the input are held back and appended after
                    // the rest. For example, input {A, B}, where A relates to B and C, queues C
                    // and then B.
                    if (synchros.Contains(related))
                    {
                        if (!rebuildAgain.Contains(related))
                            rebuildAgain.Add(related);
                    }
                    else if (!allRelated.Contains(related))
                        allRelated.Add(related);
                }
            }

            allRelated.AddRange(rebuildAgain);
            ExecuteUpdate(allRelated);
        }

        public void ForceRebuild(IAddinElement element)
        {
            if (ElementSynchronizableDict.TryGetValue(element, out var synchro))
            {
                ForceRebuild(synchro);
            }
        }

        /// <summary>
        /// Unlike UpdateRelatedOf, this queues the object itself. Its related objects follow only
        /// if it actually rebuilds.
        /// </summary>
        public void ForceRebuild(ISynchronizable synchronizable)
        {
            synchronizable.ForceRebuild = true;
            ExecuteUpdate(new [] { synchronizable });
        }

        private void ExecuteUpdate(IEnumerable<ISynchronizable> elements)
        {
            // The queue works from a snapshot of the current map values, so objects added during
            // the run cannot enter this queue.
            var pendingUpdates = new UpdateList(ElementSynchronizableDict.Values);
            pendingUpdates.Merge(elements);

            // The budget counts every pop, including objects that need no build, so long chains of
            // no-op checks also use it up.
            var maxBuilds = ElementSynchronizableDict.Count * MaxBuilds;
            var countBuilds = 0;
            while (pendingUpdates.HasWork && countBuilds < maxBuilds)
            {
                countBuilds++;
                var currentSynchro = pendingUpdates.Pop();
                if (currentSynchro.RequiresBuild())
                {
                    currentSynchro.Rebuild();
                    // Only a rebuild that actually happens spreads the update to related objects;
                    // a skipped entry ends that branch.
                    pendingUpdates.Merge(GetRelatedSynchrosOf(currentSynchro));
                }
            }
            // Work left in the queue means the budget ran out before it emptied. The run still
            // finishes normally below.
            if (pendingUpdates.HasWork)
                DravarixLog.Warning("Maximum number of build actions reached. There might remain some inconsistencies within the construction.");

            // This event fires and the undo mark is set after every run, including one that
            // rebuilt nothing or hit the budget.
            UpdateExecuted?.Invoke(this, new EventArgs());
            AddinConfiguration.SetUndoMark.Invoke();
        }

        private IEnumerable<ISynchronizable> GetRelatedSynchrosOf (ISynchronizable synchro)
        {
            // Null and unmanaged related elements are dropped, so only objects in the map can be
            // queued.
            return synchro.RelatedElements.Where (e => e != null && ElementSynchronizableDict.Keys.Contains (e)).Select (e => ElementSynchronizableDict[e]);
        }
    }
}
