using System;

using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Aveva.Core.Geometry;

namespace Dravarix.Core.Filters
{
    /// <summary>
    /// Filter on ignore case.
    /// </summary>
    internal class StringAttributeIgnoreCaseFilter : BaseFilter
    {
        /// <summary>
        /// Attribute to filter.
        /// </summary>
        public readonly DbAttribute Attribute;

        /// <summary>
        /// The value to filter on (in upper case).
        /// </summary>
        public readonly string UpcaseValue;

        /// <summary>
        /// Whether only elements who have value for filter are allowed (equality).
        /// </summary>
        public readonly bool Equality;

        /// <summary>
        /// Filter data with the string attribute value to filter on.
        /// </summary>
        /// <param name="attribute">Attribute to filter.</param>
        /// <param name="value">The value to filter on.</param>
        /// <param name="equality">Whether only elements who have value for filter are allowed (equality).</param>
        public StringAttributeIgnoreCaseFilter(DbAttribute attribute, string value, bool equality)
        {
            Attribute = attribute ?? throw new ArgumentNullException(nameof(attribute));
            UpcaseValue = (value ?? throw new ArgumentNullException(nameof(value))).ToUpperInvariant();
            Equality = equality;
        }

        /// <summary>
        /// Clone the filter.
        /// </summary>
        /// <returns>Identical filter.</returns>
        public override object Clone()
        {
            return new StringAttributeIgnoreCaseFilter(Attribute, UpcaseValue, Equality);
        }

        /// <summary>
        /// Return true. It is not known if this filter allows elements in submembers.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>Always true.</returns>
        public override bool ScanBelow(DbElement element)
        {
            return true;
        }

        /// <summary>
        /// If filter is valid for element when <c>Equality</c> is true.
        /// </summary>
        /// <param name="ele">Element.</param>
        /// <returns>True if element has filter attribute and it is equal to the filter value.</returns>
        public override bool Valid(DbElement ele)
        {
            if (!ele.IsAttributeValid(Attribute) && !Attribute.IsPseudo)
            {
                return false;
            }

            var value = ele.GetString(Attribute);
            bool result = value != null && value.Equals(UpcaseValue, StringComparison.InvariantCultureIgnoreCase);
            return (!Equality && !result) || (Equality && result);
        }

        /// <summary>
        /// Check for equality.
        /// </summary>
        /// <param name="o">Object to compare.</param>
        /// <returns>True if both are StringAttributeIgnoreCaseFilter and all properties are equal.</returns>
        public override bool Equals(object o)
        {
            if (o == null || o.GetType() != typeof(StringAttributeIgnoreCaseFilter))
            {
                return false;
            }

            return Attribute.Equals(((StringAttributeIgnoreCaseFilter)o).Attribute)
                   && UpcaseValue.Equals(((StringAttributeIgnoreCaseFilter)o).UpcaseValue)
                   && Equality.Equals(((StringAttributeIgnoreCaseFilter)o).Equality);
        }

        /// <summary>
        /// Calculate hash code.
        /// </summary>
        /// <returns>Hash from attribute, value and equality.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = -1299389615;
                hash = hash * -1521134295 + Attribute.GetHashCode();
                hash = hash * -1521134295 + UpcaseValue.GetHashCode();
                hash = hash * -1521134295 + Equality.GetHashCode();

                return hash;
            }
        }

        /// <summary>
        /// Show filter.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            return "upcase(" + Attribute.Name + ") " + (Equality ? "eq" : "ne") + " " +
                   UpcaseValue;
        }
    }
}
