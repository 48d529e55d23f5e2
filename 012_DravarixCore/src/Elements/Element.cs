/*
 * Wraps a DbElement as an add-in element. The constructor checks that the database element exists,
 * is valid and has exactly the expected type. After that, nearly every property reads or writes
 * attributes on the DbElement when accessed, so the only state kept in the wrapper is the
 * AttributeStore built once in the constructor. Owner, members and neighbours are wrapped again
 * through AvevaElementFactory on each access, equality and hashing go by the wrapped DbElement,
 * and deletion first moves Current.Element off the element being removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes;
using Dravarix.Core.Converter;
using Dravarix.Core.Data;

namespace Dravarix.Core.Elements
{
    public abstract class Element : IElement
    {
        /// <summary>
        /// The DbElement represented by this <see cref="Element"/>.
        /// </summary>
        public DbElement DbElement { get; }

        /// <summary>
        /// Only for internal use only.
        /// </summary>
        /// <summary>Wraps the element of the given name.</summary>
        internal Element(string name, DbElementType expectedType)
            : this(DbElement.GetElement(name), expectedType) { }

        internal Element(DbElement dbElement, DbElementType expectedType)
        {
            // Checks run in this order: null or IsNull gives ArgumentNullException, deleted or
            // unavailable gives ArgumentException, a missing or invalid expected type gives
            // ArgumentNullException, and a mismatch gives ArgumentException; the match uses Equals
            // on the element type, so it must be that exact type.
            if (dbElement == null || dbElement.IsNull)
            {
                throw new ArgumentNullException(nameof(dbElement));
            }
            if (!dbElement.IsValid)
            {
                throw new ArgumentException(
                    "Element has been deleted or is unavailable.", nameof(dbElement));
            }
            if (expectedType == null || !expectedType.IsValid)
            {
                throw new ArgumentNullException(nameof(expectedType));
            }
            if (!dbElement.GetElementType().Equals(expectedType))
            {
                throw new ArgumentException($"Element `{dbElement.GetString(DbAttributeInstance.NAMTYP)}` was expected to have type {expectedType.Name}.");
            }

            DbElement = dbElement;
            Attributes = new AttributeStore(DbElement);
        }

        #region Properties

        /// <summary>
        /// Access to the attributes of this <see cref="Element"/>.
        /// </summary>
        public IAttributeStore Attributes { get; }

        public IElementIdentifier ElementIdentifier =>
            AvevaElementIdentifier.Create(this);

        /// <summary>The full name (FLNM): the name, or the type and position below the owner for an unnamed element.</summary>
        public string FullName => Name;

        public string Name
        {
            // The getter reads FLNM but the setter writes NAME; FullName returns the same FLNM
            // value.
            get { return DbElement.GetString(DbAttributeInstance.FLNM); }
            set
            {
                // Null unnames the element, an invalid name only logs a warning and changes
                // nothing, a value equal to the current name does nothing, and any other value
                // goes through Namer.GetFreeName with "-", so the stored name can differ from the
                // one given.
                if (value == null)
                {
                    Unname();
                }
                else if (!Namer.IsValidName(value))
                {
                    DravarixLog.Warning($"Cannot set name for {this}: Invalid name »{value}«");
                }
                else if (!value.Equals(Name))
                {
                    DbElement.SetAttribute(
                        DbAttributeInstance.NAME,
                        Namer.GetFreeName(value, "-", false));
                }
            }
        }

        public bool IsNamed => DbElement.GetBool(DbAttributeInstance.ISNAME);

        /// <summary>
        /// Gets the reference number of this element as array of two integers.
        /// </summary>
        public int[] RefNo => DbElement.RefNo();

        /// <summary>
        /// Gets the reference number of this element as a string that begins
        /// with a '=' sign.
        /// </summary>
        public string RefNoString
        {
            get
            {
                var refno = RefNo;
                // For a RefNo of {123, 45} this yields "=123/45"; the array must hold at least two
                // entries.
                return $"={refno[0]}/{refno[1]}";
            }
        }

        public bool IsValid => DbElement.IsValid;

        public string DatabaseFile => DbElement.GetString(DbAttributeInstance.DBFI);

        public int DatabaseNumber => DbElement.DbNo();

        /// <summary>
        /// For internal use only.
        /// </summary>
        public string AvevaType => DbElement.GetElementType().Name;


        public string IconType => DbElement.GetString(DbAttributeInstance.ICOTYP);

        /// <summary>
        /// Determines whether the element is locked by another user.
        /// </summary>
        private bool ClaimedByOther
        {
            get
            {
                // A DBAC of "UPDATE" means not claimed by another; otherwise it counts as claimed
                // by another only when LCLM, OKCLA and OKREL are all false.
                if (DbElement.GetString(DbAttributeInstance.DBAC) == "UPDATE")
                    return false;
                return !DbElement.GetBool(DbAttributeInstance.LCLM) &&
                       !DbElement.GetBool(DbAttributeInstance.OKCLA) &&
                       !DbElement.GetBool(DbAttributeInstance.OKREL);
            }
        }

        public bool Locked
        {
            get { return DbElement.GetBool(DbAttributeInstance.LOCK); }
            set { DbElement.SetAttribute(DbAttributeInstance.LOCK, value); }
        }

        public bool DeepLocked
        {
            get
            {
                // Holds only when this element and, recursively, every member listed by Members
                // are locked; Members leaves out TUBING elements, so those are neither checked
                // here nor changed by the setter.
                if (!Locked) return false;
                foreach (IElement element in Members)
                {
                    if (!element.DeepLocked)
                        return false;
                }
                return true;
            }
            set
            {
                Locked = value;
                foreach (IElement element in Members) element.DeepLocked = value;
            }
        }

        protected bool DbWritable => DbElement.GetBool(DbAttributeInstance.DBWRIT);

        /// <summary>
        /// Determines whether the element can be modified (e.g. moved).
        /// </summary>
        public virtual bool IsWritable
        {
            get { return !Locked && !ClaimedByOther && DbWritable; }
        }

        public IElement Owner => AvevaElementFactory.GetOrNull(DbElement.Owner);

        /// <summary>
        /// Each access queries the database again and builds a new list, dropping TUBING-type
        /// members before wrapping, so the result is a snapshot that later changes do not update.
        /// </summary>
        public IEnumerable<IAddinElement> Members => DbElement.Members()
            .Where(member => !member.GetElementType().Equals(DbElementTypeInstance.TUBING))
            .Select(member => AvevaElementFactory.GetOrNull(member))
            .ToList();

        public IElement FirstMemberOrNull
        {
            get
            {
                var firstMember = DbElement.FirstMember();
                // Only the first member is checked for IsValid before wrapping; NextOrNull and
                // PreviousOrNull pass the neighbour straight to the factory.
                return firstMember.IsValid ? AvevaElementFactory.GetOrNull(firstMember) : null;
            }
        }
        public IElement NextOrNull => AvevaElementFactory.GetOrNull(DbElement.Next());
        public IElement PreviousOrNull => AvevaElementFactory.GetOrNull(DbElement.Previous);
        #endregion Properties

        #region Small Helpers & Misc

        public override string ToString()
        {
            // When IsUsable is false the reference-number string is returned instead of reading
            // FLNM.
            if (!this.IsUsable()) return RefNoString;
            return Name;
        }

        #endregion Small Helpers & Misc

        #region Equality

        public override bool Equals(object obj) => Equals(obj as Element);

        public bool Equals(IAddinElement other) => Equals(other as Element);

        /// <summary>
        /// Both public Equals overloads end here, so null or a non-Element is never equal, and two
        /// wrappers of the same DbElement are equal whatever their class; GetHashCode uses the same
        /// DbElement, so equal wrappers hash alike.
        /// </summary>
        private bool Equals(Element other)
        {
            if (other == null) return false;
            return DbElement.Equals(other.DbElement);
        }

        public override int GetHashCode() => DbElement.GetHashCode();

        #endregion Equality

        #region Creation/Deletion

        public T CreateSameAfter<T>() where T : class, IElement
        {
            // Requires this wrapper to already be a T, then creates a sibling of this element's
            // own Aveva type directly after it.
            if (!(this is T))
            {
                throw new ArgumentException(
                    $"{this} is of type {DbElement.GetElementType()}, not of type {typeof(T)}.");
            }
            return CreateAfter<T>(DbElement.GetElementType());
        }

        internal T CreateAfter<T>(DbElementType type) where T : class, IElement
        {
            T element = AvevaElementFactory.GetOrNull<T>(DbElement.CreateAfter(type));
            if (element == null)
            {
                throw new ArgumentException(
                    $"Cannot cast {type} to {typeof(T)} as member of {this}.");
            }
            return element;
        }

        internal T CreateAsLastMember<T>(
            DbElementType type, string name = null) where T : class, IElement
        {
            T element = AvevaElementFactory.GetOrNull<T>(DbElement.CreateLast(type));
            if (element == null)
            {
                throw new ArgumentException(
                    $"Cannot cast {type} to {typeof(T)} as member of {this}.");
            }
            // A given name goes through the Name setter, so it is validated and made unique, and
            // an invalid one only logs a warning.
            if (name != null) element.Name = name;
            return element;
        }

        public void IncludeAfterLastMember(IElement element)
        {
            // The argument must be usable and must be an Element, since its DbElement is taken
            // through a cast; this element's DbElement is passed as the target of InsertAfterLast.
            if (!element.IsUsable())
            {
                throw new InvalidOperationException(
                    $"{element} is not a valid element.");
            }
            ((Element)element).DbElement.InsertAfterLast(DbElement);
        }

        private void SafeDelete()
        {
            if (!this.IsUsable()) return;
            // IsMemberOf is also true for the element itself, so when the current element is this
            // one or lies below it, Current.Element moves to the owner first, provided the owner
            // is usable.
            if (((IElement)Current.Element).IsMemberOf(this) && Owner.IsUsable())
                Current.Element = Owner;
            DbElement.Delete();
        }

        public virtual void FinishCreation() { }

        public void Unname()
        {
            DbElement.SetAttributeDefault(DbAttributeInstance.NAME);
        }

        public virtual void Delete()
        {
            SafeDelete();
        }

        /// <summary>
        /// Deletes this using <see cref="Delete"/> and also deletes the owner
        /// if the owner is empty after deleting (i.e. has no more members).
        /// </summary>
        internal void DeleteWithOwnerIfEmpty()
        {
            // The owner's name is saved before deletion and the owner is looked up by name
            // afterwards; Owner must not be null here. SafeDelete is called directly, so an
            // override of Delete is not run, while the owner goes through its own Delete, and only
            // one level up is checked.
            string ownerName = Owner.Name;
            SafeDelete();
            IElement owner = ElementFactory.GetOrNull(ownerName);
            if (owner != null && !owner.Members.Any())
            {
                owner.Delete();
            }
        }

        #endregion Creation/Deletion
    }

    internal class UnknownElement : Element
    {
        public UnknownElement(string name)
            : this(DbElement.GetElement(name)) { }

        /// <summary>
        /// The expected type is taken from the element itself, so the constructor's type check
        /// always passes for a valid element.
        /// </summary>
        public UnknownElement(DbElement element)
            : base(element, element.GetElementType()) { }
    }
}
