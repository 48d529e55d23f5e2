using Dravarix.Core.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

using Aveva.Core.Database;

namespace Dravarix.Core.Events
{
    /// <summary>
    /// Event args for changes to the database.
    /// </summary>
    public class DbUserChangesEventArgs : EventArgs
    {
        private readonly DbUserChanges DbUserChanges;

        private DbElement[] cachedRawCreations;

        private DbElement[] cachedRawDeletions;

        private DbElement[] cachedRawMemberChangedElements;

        private DbElement[] cachedRawModifiedElements;

        private DbElement[] cachedRawMovedElements;

        internal DbUserChangesEventArgs(DbUserChanges dbUserChanges)
        {
            DbUserChanges = dbUserChanges ?? throw new ArgumentNullException(nameof(dbUserChanges));
        }

        /// <summary>
        /// List of created elements.
        /// </summary>
        public IEnumerable<IElement> CreatedElements
        {
            get { return RawCreations.Select(AvevaElementFactory.GetOrNull); }
        }

        private DbElement[] RawCreations
        {
            get
            {
                if (cachedRawCreations is null)
                {
                    cachedRawCreations = DbUserChanges.GetCreations();
                }

                return cachedRawCreations;
            }
        }

        /// <summary>
        /// Amount of creations. Provided for a performance-sensitive use case (no memory allocation).
        /// </summary>
        public int CreationsCount => RawCreations.Length;

        /// <summary>
        /// Whether there were any creations.
        /// </summary>
        public bool HasCreations => RawCreations.Length > 0;

        private DbElement[] RawDeletions
        {
            get
            {
                if (cachedRawDeletions is null)
                {
                    cachedRawDeletions = DbUserChanges.GetDeletions();
                }

                return cachedRawDeletions;
            }
        }

        /// <summary>
        /// Amount of deletions. Provided for a performance-sensitive use case (no memory allocation).
        /// </summary>
        public int DeletionsCount => RawDeletions.Length;

        /// <summary>
        /// Whether there were any deletions.
        /// </summary>
        public bool HasDeletions => RawDeletions.Length > 0;

        /// <summary>
        /// List of changed elements (member changes).
        /// </summary>
        public IEnumerable<IElement> MemberChangedElements
        {
            get { return RawMemberChangedElements.Select(AvevaElementFactory.GetOrNull); }
        }

        private DbElement[] RawMemberChangedElements
        {
            get
            {
                if (cachedRawMemberChangedElements is null)
                {
                    cachedRawMemberChangedElements = DbUserChanges.GetMemberChanges();
                }

                return cachedRawMemberChangedElements;
            }
        }

        /// <summary>
        /// Amount of member changes. Provided for a performance-sensitive use case (no memory
        /// allocation).
        /// </summary>
        public int MemberChangesCount => RawMemberChangedElements.Length;

        /// <summary>
        /// Whether there were any member changes.
        /// </summary>
        public bool HasMemberChanges => RawMemberChangedElements.Length > 0;

        /// <summary>
        /// List of modifications.
        /// </summary>
        public IEnumerable<IElement> ModifiedElements => GetModifiedElements();

        private DbElement[] RawModifiedElements
        {
            get
            {
                if (cachedRawModifiedElements is null)
                {
                    cachedRawModifiedElements = DbUserChanges.GetModified();
                }

                return cachedRawModifiedElements;
            }
        }

        /// <summary>
        /// Amount of modifications. Provided for a performance-sensitive use case (no memory
        /// allocation).
        /// </summary>
        public int ModifiedElementsCount => RawModifiedElements.Length;

        /// <summary>
        /// Whether there were any modifications.
        /// </summary>
        public bool HasModifiedElements => RawModifiedElements.Length > 0;

        /// <summary>
        /// List of moved elements.
        /// </summary>
        public IEnumerable<IElement> MovedElements
        {
            get { return RawMovedElements.Select(AvevaElementFactory.GetOrNull); }
        }

        private DbElement[] RawMovedElements
        {
            get
            {
                if (cachedRawMovedElements is null)
                {
                    cachedRawMovedElements = DbUserChanges.GetMoved();
                }

                return cachedRawMovedElements;
            }
        }

        /// <summary>
        /// Amount of moves. Provided for a performance-sensitive use case (no memory allocation).
        /// </summary>
        public int MovedElementsCount => RawMovedElements.Length;

        /// <summary>
        /// Whether there were any moves.
        /// </summary>
        public bool HasMovedElements => RawMovedElements.Length > 0;

        /// <summary>
        /// Gets only the elements for which the named attributes were modified.
        /// </summary>
        /// <param name="attributeNames">Attributes to test. An element is only added to the result
        /// if it was modified for one of these attributes.</param>
        /// <returns>List of modifications for a certain attribute.</returns>
        public IEnumerable<IElement> GetModifiedElements(params DbAttribute[] attributeNames)
        {
            IEnumerable<DbElement> result = RawModifiedElements;
            if (attributeNames.Length > 1)
            {
                result = result.Where(
                    elem => attributeNames.Any(
                    attr => DbUserChanges.IsAttributeModified(elem, attr)
                    ));
            }
            else if (attributeNames.Length == 1)
            {
                var onlyOne = attributeNames[0];
                result = result.Where(elem => DbUserChanges.IsAttributeModified(elem, onlyOne));
            }

            return result.Select(AvevaElementFactory.GetOrNull);
        }

        /// <summary>
        /// Check if element attribute is modified.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="attribute">Attribute.</param>
        /// <returns>True if modified.</returns>
        public bool IsAttributeModified(IElement element, DbAttribute attribute)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            if (attribute == null)
            {
                throw new ArgumentNullException(nameof(attribute));
            }

            var dbElement = (element as Element)?.DbElement;
            if (dbElement is null)
            {
                dbElement = DbElement.GetElement(element.RefNo);
            }

            return DbUserChanges.IsAttributeModified(dbElement, attribute);
        }
    }
}
