using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Dravarix.Base.Addin.Picking;

namespace Dravarix.Core.Interop.EventDrivenGraphics
{
    /// <summary>
    /// Defines a subset of the PDMS database data types to pick.
    /// Implements <see cref="IEnumerable{String}" /> to allow for adding new data type to the collection.
    /// Implements <see cref="IPickable" /> to restricts user allowd picks in the drafting window.
    /// </summary>
    [TypeConverter(typeof(AvevaPickableConverter))]
    internal class AvevaPickable : ICollection<string>, IPickable
    {
        /// <summary>
        /// Stores the collection of possible sub collection types
        /// </summary>
        private readonly HashSet<string> TypeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Prevents a default instance of the <see cref="AvevaPickable"/> class from being created.
        /// </summary>
        private AvevaPickable()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvevaPickable"/> class.
        /// </summary>
        internal AvevaPickable(IEnumerable<string> types)
            : this()
        {
            if (types == null)
            {
                throw new ArgumentNullException(nameof(types));
            }

            foreach (string type in types)
            {
                Add(type);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvevaPickable"/> class.
        /// </summary>
        private AvevaPickable(params string[] types)
            : this()
        {
            foreach (string type in types)
            {
                Add(type);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvevaPickable"/> class.
        /// </summary>
        private AvevaPickable(params AvevaPickable[] subCollections)
            : this()
        {
            foreach (AvevaPickable coll in subCollections)
            {
                foreach (string type in coll.TypeNames)
                {
                    Add(type);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Any PDMS database type is allowed to be picked
        /// </summary>
        public static AvevaPickable Any { get; } = new AvevaPickable();

        /// <summary>
        /// PDMS database types regarding sections to be picked
        /// </summary>
        public static AvevaPickable Sections { get; } = new AvevaPickable(new[] { "SCTN", "GENSEC" });

        /// <summary>
        /// PDMS database types for concrete (and the like) objects to be picked
        /// </summary>
        public static AvevaPickable Concrete
        {
            get;
        } = new AvevaPickable(new[]
        {
            "BOX", "EXTRUSION", "FLOOR", "GWALL", "PANEL", "PYRAMID", "SCREED", "STWALL"
        });

        /// <summary>
        /// PDMS database types for tubes to be picked
        /// </summary>
        public static AvevaPickable Tubes { get; } = new AvevaPickable(new[] { "FTUB", "TUBI" });

        /// <summary>
        /// PDMS database types for attatchmetns (anchors) to be picked
        /// </summary>
        public static AvevaPickable Attas { get; } = new AvevaPickable(new[] { "ATTA", "ANCI" });

        /// <summary>
        /// PDMS database types for cabling to be picked
        /// </summary>
        public static AvevaPickable CablingElements { get; } = new AvevaPickable(new[] { "FTUB", "CTRAY" });

        /// <summary>
        /// PDMS database types for HVAC to be picked
        /// </summary>
        public static AvevaPickable HvacElements { get; } = new AvevaPickable(new[] { "STRT" });

        /// <summary>
        /// PDMS database types for pipes to be picked
        /// </summary>
        public static AvevaPickable Pipework { get; } = new AvevaPickable(new[] { Tubes, Attas });

        /// <summary>
        /// PDMS database types for cablings to be picked
        /// </summary>
        public static AvevaPickable Cabling { get; } = new AvevaPickable(new[] { CablingElements, Attas });

        /// <summary>
        /// PDMS database types for HVAC to be picked
        /// </summary>
        public static AvevaPickable Hvac { get; } = new AvevaPickable(new[] { HvacElements, Attas });

        /// <summary>
        /// PDMS database types for hangers/supports to be picked
        /// </summary>
        public static AvevaPickable HangerElements
        {
            get;
        } = new AvevaPickable(new[]
        {
            "REST", "HANG", "PCLA", "PCLI", "PLUG", "POST", "SHOE", "TRNN", "UBOL", "HELE", "CLEV", "EYRD",
            "HNUT", "HPIN", "HROD", "RCPL", "SNUB", "SWBR", "TRNB", "VSPR", "WASH", "SCLA", "BWLD", "SLUG",
            "SOST", "SPAC", "STLS", "WPAD", "BBOLT", "EYENUT"
        });

        /// <summary>
        /// PDMS database types for pipework and hangers/supports to be picked
        /// </summary>
        public static AvevaPickable PipeSupportParts { get; } = new AvevaPickable(new[] { Pipework, HangerElements });

        /// <summary>
        /// PDMS database types for sections and concrete (and the like) objects to be picked
        /// </summary>
        public static AvevaPickable Building { get; } = new AvevaPickable(new[] { Sections, Concrete });

        /// <summary>
        /// PDMS database types regarding support creation to be picked
        /// </summary>
        public static AvevaPickable SupportRelated { get; } =
            new AvevaPickable(new[] { Pipework, Cabling, Hvac, HangerElements, Building });
        public static AvevaPickable PipeSupportRelated { get; } = new AvevaPickable(new[] { Pipework, HangerElements, Building });
        public static AvevaPickable PipeSupportCreationRelated { get; } = new AvevaPickable(new[] { Pipework, Tubes, Building });

        /// <summary>
        /// PDMS database types to be picked for a supports to template creation approach
        /// </summary>
        public static AvevaPickable SupportToTemplateRelated { get; } = new AvevaPickable(new[] { Attas, CablingElements, Hvac, Sections });

        #endregion

        #region IEnumerable<string> members

        /// <summary>Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.</summary>
        /// <returns>The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.</returns>
        public int Count => TypeNames.Count;

        /// <summary>Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only.</summary>
        /// <returns>true if the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only; otherwise, false.</returns>
        public bool IsReadOnly => false;

        /// <summary>Adds an element to the multiple type collection, if it is valid (defens against typos)</summary>
        /// <param name="typeName">The PDMS database element type name, i.e. 'SCTN'</param>
        /// <exception cref="ArgumentException">typeName</exception>
        public void Add(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return;
            }

            if (!Regex.IsMatch(typeName, @"^[a-zA-Z]+$"))
            {
                throw new ArgumentException("Invalid type name: typeName", nameof(typeName));
            }

            TypeNames.Add(typeName.ToUpperInvariant());
        }

        /// <summary>Removes all elements from the <see cref="T:System.Collections.Generic.ICollection`1" />.</summary>
        public void Clear()
        {
            TypeNames.Clear();
        }

        /// <summary>Determines whether the <see cref="T:System.Collections.Generic.ICollection`1" /> contains a specific value.</summary>
        /// <param name="typeName">The PDMS database type name.</param>
        /// <returns>
        /// true if item is found in the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false.
        /// </returns>
        public bool Contains(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return false;
            }

            return TypeNames.Contains(typeName);
        }

        /// <summary>Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1" /> to an <see cref="T:System.Array" />, starting at a particular <see cref="T:System.Array" /> index.</summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array" /> that is the destination of the elements copied from the <see cref="T:System.Collections.Generic.ICollection`1" />. The <see cref="T:System.Array" /> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array" /> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="array" /> is null.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="arrayIndex" /> is less than 0.</exception>
        /// <exception cref="T:System.ArgumentException">The number of elements in the source <see cref="T:System.Collections.Generic.ICollection`1" /> is greater than the available space from <paramref name="arrayIndex" /> to the end of the destination <paramref name="array" />.</exception>
        public void CopyTo(string[] array, int arrayIndex)
        {
            TypeNames.CopyTo(array, arrayIndex);
        }

        /// <summary>Returns an enumerator that iterates through the collection.</summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        public IEnumerator<string> GetEnumerator()
        {
            return TypeNames.GetEnumerator();
        }

        /// <summary>Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1" />.</summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        /// <returns>
        /// true if item was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false. This method also returns false if item is not found in the original <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public bool Remove(string item)
        {
            return TypeNames.Remove(item);
        }

        /// <summary>Returns an enumerator that iterates through a collection.</summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string[] buffer = new string[TypeNames.Count];
            TypeNames.CopyTo(buffer);
            Array.Sort(buffer);
            return string.Join(" ", buffer);
        }
    }
}
