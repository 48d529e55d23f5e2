/*
 * Identifies an element by its Id string: two identifiers are equal exactly when their Ids are
 * equal, and Caption never affects equality or the hash code. All equality overloads end in the
 * typed Equals, so equality stays consistent with GetHashCode.
 */
using System;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     Base identifier of an element, equal to another identifier with the same ID.
    /// </summary>
    public abstract class BaseElementIdentifier : IElementIdentifier, IEquatable<IElementIdentifier>, IEquatable<BaseElementIdentifier>
    {
        /// <summary>
        /// Neither argument is checked, so a null Id is accepted and compares equal to another null
        /// Id, because string equality treats null == null as true.
        /// </summary>
        public BaseElementIdentifier(string id, string caption)
        {
            Id = id;
            Caption = caption;
        }

        public string Id { get; }

        /// <summary>
        /// Display text only; two identifiers with different captions but the same Id still compare
        /// equal.
        /// </summary>
        public string Caption { get; }

        public bool Equals(BaseElementIdentifier other)
        {
            if (other is null)
            {
                return false;
            }

            // A shortcut for comparing an instance with itself; the Id comparison below would also
            // return true.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Comparison is ordinal and case-sensitive, so "A1" and "a1" are different
            // identifiers.
            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Any IElementIdentifier that does not derive from this class ends here as not equal,
            // even if its Id matches.
            if (!(obj is BaseElementIdentifier identifier))
            {
                return false;
            }

            return Equals(identifier);
        }

        public bool Equals(IElementIdentifier obj)
        {
            // The cast to object makes the call use the object overload above, which does the null
            // and type checks.
            return Equals((object)obj);
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, which fits the rule that two null Ids are equal.
            return Id?.GetHashCode() ?? 0;
        }
    }
}
