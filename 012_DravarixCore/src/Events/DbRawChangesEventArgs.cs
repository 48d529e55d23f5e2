using System;
using System.Collections.Generic;
using Aveva.Core.Database;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Events
{
    /// <summary>
    /// Event args for changes to the database.
    /// </summary>
    public class DbRawChangesEventArgs : EventArgs
    {
        private readonly DbRawChanges DbRawChanges;

        private bool HasEnumeratedAllCreations;

        private readonly List<IElement> CreationsList = new List<IElement>();

        internal DbRawChangesEventArgs(DbRawChanges dbRawChanges, DbEvents.operation operation)
        {
            DbRawChanges = dbRawChanges ?? throw new ArgumentNullException(nameof(dbRawChanges));
            Operation = operation;
        }

        /// <summary>
        /// Type of operation.
        /// </summary>
        public DatabaseOperation Operation { get; }

        /// <summary>
        /// Just lists the creations, but does not load the data into memory.
        /// <para>
        /// The data for each creation is loaded as the sequence is enumerated - this means that
        /// this event could be a memory hazard for a long session with a lot of editing.
        /// </para>
        /// </summary>
        public IEnumerable<IElement> Creations
        {
            get
            {
                if (HasEnumeratedAllCreations)
                {
                    return CreationsList;
                }
                else
                {
                    return GetNextCreations();
                }
            }
        }

        private IEnumerable<IElement> GetNextCreations()
        {
            for (int i = 0; ; ++i)
            {
                if (i >= CreationsList.Count)
                {
                    if (HasEnumeratedAllCreations)
                    {
                        yield break;
                    }

                    var next = DbRawChanges.NextCreation();
                    if (next.IsNull)
                    {
                        HasEnumeratedAllCreations = true;
                        yield break;
                    }

                    CreationsList.Add(AvevaElementFactory.GetOrNull(next));
                }

                yield return CreationsList[i];
            }
        }

        /// <summary>
        /// Checks if element is deleted in current event.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if deleted.</returns>
        public bool IsDeleted(IElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var dbElement = (element as Element)?.DbElement;
            if (dbElement is null)
            {
                dbElement = DbElement.GetElement(element.RefNo);
            }

            return DbRawChanges.isDeleted(dbElement);
        }

        /// <summary>
        /// Checks if element is deleted as top level element in current event.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if deleted.</returns>
        public bool IsTopLevelDeleted(IElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var dbElement = (element as Element)?.DbElement;
            if (dbElement is null)
            {
                dbElement = DbElement.GetElement(element.RefNo);
            }

            return DbRawChanges.isTopLevelDelete(dbElement);
        }

        /// <summary>
        /// Checks if element is modified in current event.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if modified.</returns>
        public bool IsModified(IElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var dbElement = (element as Element)?.DbElement;
            if (dbElement is null)
            {
                dbElement = DbElement.GetElement(element.RefNo);
            }

            return DbRawChanges.isModified(dbElement);
        }

        /// <summary>
        /// Checks if element is created.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if created.</returns>
        public bool IsTopLevelCreated(IElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var dbElement = (element as Element)?.DbElement;
            if (dbElement is null)
            {
                dbElement = DbElement.GetElement(element.RefNo);
            }

            return DbRawChanges.isTopLevelCreate(dbElement);
        }
    }
}
