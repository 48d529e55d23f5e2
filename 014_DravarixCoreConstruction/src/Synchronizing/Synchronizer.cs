using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Construction.Synchronizing
{
    public class Synchronizer
    {
        public event EventHandler<EventArgs> UpdateExecuted;

        public static int MaxBuilds { get; set; } = 20;

        /// <summary>
        /// Delegate that needs to reload all revit elements so that the UI of the BsPtools gui is up-to-date.
        /// </summary>
        public Action RequestReload { get; set; } = () => { };

        private IDictionary<IElementIdentifier, ISynchronizable> ElementSynchronizableDict { get; } = new Dictionary<IElementIdentifier, ISynchronizable>();

        /// <summary>
        /// Gets all <see cref="IElement"/> managed by this <see cref="Synchronizer"/>
        /// </summary>
        public IEnumerable<IElement> ManagedElements => ElementSynchronizableDict.Keys.Select(e=>e.GetElement());

        #region Managament of Synchronizable 
        
        public void AddManagedObjects(IEnumerable<ISynchronizable> managedObjects)
        {
            foreach (var managedObject in managedObjects) AddManagedObject(managedObject);
        }

        public void AddManagedObject(ISynchronizable managedObject)
        {
            if (managedObject == null) throw new ArgumentNullException("managedObject");
            var elementIdentifier = managedObject.IdentificationElement ?? throw new NullReferenceException("IdentificationElement of managedObject must not be null.");

            if (ElementSynchronizableDict.TryGetValue(elementIdentifier, out ISynchronizable existingManagedObject))
            {
                DravarixLog.Warning(string.Format("{0} was already managed by {1}. This will be overwritten, now.", elementIdentifier, existingManagedObject));
            }

            ElementSynchronizableDict[elementIdentifier] = managedObject;
        }

        /// <summary>
        /// Removes the element managed by this synchronizer together with its <see cref="ISynchronizable"/>.
        /// </summary>
        /// <param name="element">The element to be removed.</param>
        /// <remarks>This method does not delete the element itself.</remarks>
        public void RemoveElement(IElement element)
        {
            if (!ElementSynchronizableDict.ContainsKey(element.ElementIdentifier))
            {
                DravarixLog.Warning(string.Format("Element {0} cannot be removed, since it is not managed", element));
                return;
            }

            ElementSynchronizableDict.Remove(element.ElementIdentifier);
        }

        /// <summary>
        /// Gets the <see cref="ISynchronizable"/> for the given element if it's managed by this sync. Otherwise, null
        /// </summary>
        /// <param name="element">The element</param>
        /// <returns>The <see cref="ISynchronizable"/> for the given element if it's managed by this sync. Otherwise, null.</returns>
        public ISynchronizable GetObjectForElementOrNull(IAddinElement element) => GetObjectForElementOrNull(element?.ElementIdentifier);

        /// <summary>
        /// Gets the <see cref="ISynchronizable"/> for the given element identifier if it's managed by this sync. Otherwise, null
        /// </summary>
        /// <param name="elementIdentifier">The element identifier.</param>
        /// <returns>The <see cref="ISynchronizable"/> for the given element identifier if it's managed by this sync. Otherwise, null</returns>
        public ISynchronizable GetObjectForElementOrNull(IElementIdentifier elementIdentifier)
        {
            if (elementIdentifier == null || !ElementSynchronizableDict.ContainsKey(elementIdentifier)) return null;

            return ElementSynchronizableDict[elementIdentifier];
        }

        /// <summary>
        /// Gets all <see cref="ISynchronizable"/>s that are of given <see cref="T"/> <see cref="Type"/>.
        /// </summary>
        /// <typeparam name="T">The <see cref="ISynchronizable"/> <see cref="Type"/>.</typeparam>
        /// <returns>All <see cref="ISynchronizable"/>s that are of given <see cref="T"/> <see cref="Type"/>.</returns>
        public IEnumerable<T> GetObjectsOfType<T>() where T : ISynchronizable => ElementSynchronizableDict.Values.OfType<T>();

        #endregion

        #region Update/Synchronization 

        /// <summary>
        /// Invokes the rebuild of all managed <see cref="ISynchronizable"/>s.
        /// </summary>
        public void UpdateAll()
        {
            foreach (ISynchronizable managedObject in ElementSynchronizableDict.Values)
            {
                managedObject.ForceRebuild = true;
            }

            ExecuteUpdate(ElementSynchronizableDict.Values);
        }

        /// <summary>
        /// Invokes the rebuild of the given <see cref="ISynchronizable"/> including all related <see cref="ISynchronizable"/>s.
        /// </summary>
        /// <param name="managedObject">The given <see cref="ISynchronizable"/> which should be rebuild.</param>
        public void UpdateRelatedOf(ISynchronizable managedObject)
        {
            if (managedObject != null && ElementSynchronizableDict.Values.Contains(managedObject))
            {
                ExecuteUpdate(GetRelatedSynchrosOf(managedObject));
            }
        }

        /// <summary>
        /// Invokes the rebuild of all related managed <see cref="ISynchronizable"/> of all given <see cref="ISynchronizable"/>s.
        /// </summary>
        /// <param name="synchros">The given <see cref="ISynchronizable"/>.</param>
        public void UpdateRelatedOf(ICollection<ISynchronizable> synchros)
        {
            List<ISynchronizable> relatedOutsideGiven = new List<ISynchronizable>();
            List<ISynchronizable> relatedInGiven= new List<ISynchronizable>();

            foreach (ISynchronizable synchro in synchros)
            {
                foreach (ISynchronizable related in GetRelatedSynchrosOf(synchro))
                {
                    if (synchros.Contains(related))
                    {
                        if(!relatedInGiven.Contains(related)) relatedInGiven.Add(related);
                    }
                    else
                    {
                        if(!relatedOutsideGiven.Contains(related)) relatedOutsideGiven.Add(related);
                    }

                }
            }

            relatedOutsideGiven.AddRange(relatedInGiven);

            ExecuteUpdate(relatedOutsideGiven);
        }

        /// <summary>
        /// Forces the rebuild of the overlying <see cref="ISynchronizable"/> of the given <see cref="IElement"/> and all related <see cref="ISynchronizable"/>s.
        /// </summary>
        /// <param name="element">The given <see cref="IElement"/>.</param>
        public void ForceRebuild(IElement element)
        {
            ForceRebuild(element.ElementIdentifier);
        }

        /// <summary>
        /// Forces the rebuild of the overlying <see cref="ISynchronizable"/> of the given <see cref="IElementIdentifier"/> and all related <see cref="ISynchronizable"/>s.
        /// </summary>
        /// <param name="elementIdentifier">The given <see cref="IElementIdentifier"/>.</param>
        public void ForceRebuild(IElementIdentifier elementIdentifier)
        {
            if (ElementSynchronizableDict.TryGetValue(elementIdentifier, out ISynchronizable synchro))
            {
                ForceRebuild(synchro);
            }
        }

        /// <summary>
        /// Forces the rebuild of the given <see cref="ISynchronizable"/> and all related <see cref="ISynchronizable"/>s.
        /// </summary>
        /// <param name="synchronizable">The given <see cref="ISynchronizable"/>.</param>
        public void ForceRebuild(ISynchronizable synchronizable)
        {
            synchronizable.ForceRebuild = true;
            ExecuteUpdate(new[] { synchronizable });
        }

        private void ExecuteUpdate(IEnumerable<ISynchronizable> elements)
        {
            UpdateList updateList = new UpdateList(ElementSynchronizableDict.Values);
            updateList.Merge(elements);

            int counter = 0;
            int max = ElementSynchronizableDict.Count*MaxBuilds;
            while (updateList.HasWork && counter<max)
            {
                counter++;
                var current = updateList.Pop();

                if (current.RequiresBuild())
                {
                    current.Rebuild();
                    updateList.Merge(GetRelatedSynchrosOf(current));
                }
            }

            if (counter == max && updateList.HasWork)
            {
                DravarixLog.Warning("Maximum number of build actions reached. There might remain some inconsistencies within the construction.");
            }

            UpdateExecuted?.Invoke(this, new EventArgs());
        }

        #endregion

        #region private 

        private IEnumerable<ISynchronizable> GetRelatedSynchrosOf(ISynchronizable synchro)
        {
            return synchro.RelatedElements.Where(e=>e!=null && ElementSynchronizableDict.Keys.Contains(e)).Select(e => ElementSynchronizableDict[e]);
        }

        /// <summary>
        /// Represents a list of managed <see cref="ISynchronizable"/>s that should be updated.
        /// </summary>
        private class UpdateList
        {
            private List<ISynchronizable>  PendingUpdates { get; } = new List<ISynchronizable>();

            private HashSet<ISynchronizable> ManagedSynchros { get; }

            public bool HasWork => PendingUpdates.Any();

            public UpdateList(IEnumerable<ISynchronizable> managedElements)
            {
                ManagedSynchros = new HashSet<ISynchronizable>(managedElements);
            } 

            public void Merge(IEnumerable<ISynchronizable> synchronizables)
            {
                foreach (ISynchronizable synchronizable in synchronizables)
                {
                    if(!ManagedSynchros.Contains(synchronizable)) continue;
                    if(PendingUpdates.Contains(synchronizable)) continue;

                    PendingUpdates.Add(synchronizable);
                }
            }

            public ISynchronizable Pop()
            {
                var element = PendingUpdates.FirstOrDefault();
                while (element != null && element.Equals(PendingUpdates.FirstOrDefault()))
                {
                    PendingUpdates.RemoveAt(0);
                }

                return element;
            }
        }

        #endregion
    }
}
