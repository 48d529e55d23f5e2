/*
 * Wraps a database element so that named attributes can be checked and read or written through
 * typed properties. The store resolves an attribute name to a DbAttribute, and the indexer hands
 * back a BoundAttribute that pairs the element with that attribute. Every get and set on it then
 * goes straight to the element. Attribute names must be non-empty, and BoundAttribute refuses an
 * element that is null or lacks the attribute, so a bound attribute exists only for a pair that
 * passes IsAttributeValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes
{
    /// <summary>
    /// Provides functions for creation, getting and setting additional attributes from and to PDMS.
    /// </summary>
    internal class AttributeStore : IAttributeStore
    {
        /// <summary>
        /// The element this store refers to.
        /// </summary>
        private readonly DbElement Element;

        /// <summary>
        /// Creates a new accessor with the given element.
        /// </summary>
        public AttributeStore(DbElement element)
        {
            Element = element;
        }

        /// <inheritdoc />
        public bool IsValid(string attributeName)
        {
            if (string.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullException(nameof(attributeName));
            }

            // Returns false rather than throwing for a missing element or an unknown attribute
            // name; the pattern binds the resolved attribute for the final check.
            if ((Element == null) || Element.IsNull || !(DbAttribute.GetDbAttribute(attributeName) is var attribute && attribute.IsValid()))
            {
                return false;
            }
            return BoundAttribute.IsAttributeValid(Element, attribute);
        }

        /// <inheritdoc />
        public IBoundAttribute this[string attributeName]
        {
            get
            {
                if (string.IsNullOrEmpty(attributeName))
                {
                    throw new ArgumentNullException(nameof(attributeName));
                }

                var internalAttribute = DbAttribute.GetDbAttribute(attributeName);
                // Unlike IsValid, an unknown name is an error here; an attribute the element does
                // not carry is rejected later by the BoundAttribute constructor.
                if (!internalAttribute.IsValid())
                {
                    throw new System.ArgumentException("Invalid attribute " + attributeName, nameof(attributeName));
                }

                return new BoundAttribute(Element, internalAttribute);
            }
        }

        private class BoundAttribute : IBoundAttribute
        {
            private readonly DbElement Element;

            private readonly DbAttribute Attribute;

            public BoundAttribute(DbElement element, DbAttribute attribute)
            {
                if (element == null || element.IsNull)
                {
                    throw new ArgumentNullException(nameof(element));
                }
                if (attribute == null)
                {
                    throw new ArgumentNullException(nameof(attribute));
                }
                // Uses the same rule as IsValid, so a name that passed IsValid for this element
                // can be bound without this exception.
                if (!IsAttributeValid(element, attribute))
                {
                    throw new ArgumentException($"Element `{element}` does not have attribute `{attribute}`.");
                }

                Element = element;
                Attribute = attribute;
            }

            public string StringValue
            {
                get => Element.GetString(Attribute);
                set
                {
                    // Null means reset: the attribute returns to its default instead of being set
                    // to an empty or null string.
                    if (value == null)
                    {
                        Element.SetAttributeDefault(Attribute);
                    }
                    else
                    {
                        Element.SetAttribute(Attribute, value);
                    }
                }
            }

            public bool BooleanValue
            {
                get => Element.GetBool(Attribute);
                set => Element.SetAttribute(Attribute, value);
            }

            public int IntegerValue
            {
                get => Element.GetInteger(Attribute);
                set => Element.SetAttribute(Attribute, value);
            }

            public int[] IntegerArrayValue
            {
                get => Element.GetIntegerArray(Attribute);
                set => Element.SetAttribute(Attribute, value);
            }

            public double DoubleValue
            {
                get => Element.GetDouble(Attribute);
                set => Element.SetAttribute(Attribute, value);
            }

            public double[] DoubleArrayValue
            {
                get => Element.GetDoubleArray(Attribute);
                set => Element.SetAttribute(Attribute, value);
            }

            public IAddinElement ElementValue
            {
                get => Element.GetElement<IAddinElement>(Attribute);
                // A value that is not an IElement is passed on as null.
                set => Element.SetAttribute(Attribute, value as IElement);
            }

            public IEnumerable<IAddinElement> ElementArrayValue
            {
                // Each referenced database element is mapped through
                // AvevaElementFactory.GetOrNull, one result per stored reference and in the same
                // order.
                get => Element.GetElementArray(Attribute).Select(element => AvevaElementFactory.GetOrNull(element));
                set
                {
                    if (value == null)
                    {
                        value = Enumerable.Empty<IElement>();
                    }

                    // Null and unusable entries are dropped, and each remaining element is looked
                    // up again by its Name, so the stored array can be shorter than the input; a
                    // null input stores an empty list.
                    var elements = (from element in value where element != null && element.IsUsable()
                               select DbElement.GetElement(element.Name)).ToArray();
                    Element.SetAttribute(Attribute, elements);
                }
            }

            internal static bool IsAttributeValid(DbElement element, DbAttribute attribute)
            {
                // Pseudo attributes and REF are accepted even when the element itself does not
                // report them as valid.
                return ((attribute.IsPseudo) || element.IsAttributeValid(attribute) || (attribute.Equals(DbAttributeInstance.REF)));
            }

            public bool HasDefaultValue()
            {
                return Element.AtDefault(Attribute);
            }

            public void SetToDefaultValue()
            {
                Element.SetAttributeDefault(Attribute);
            }

            public override string ToString()
            {
                try
                {
                    // Any exception from GetAsString is caught and the default object text is
                    // returned instead, so ToString does not pass the failure on.
                    return Element.GetAsString(Attribute);
                }
                catch
                {
                    return base.ToString();
                }
            }
        }
    }

    internal static class PdmsDatabaseExtensions
    {
        public static bool IsValid(this DbAttribute attribute)
        {
            // A null attribute counts as invalid instead of causing a NullReferenceException.
            return (attribute != null) && attribute.IsValid;
        }
    }
}
