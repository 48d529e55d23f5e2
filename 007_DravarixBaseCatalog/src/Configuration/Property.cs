/*
 * Base for properties whose identity is a Guid drawn per instance, so two properties with the same
 * caption stay distinct; ToString yields the caption, from which derived classes build state and
 * requirement captions.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public abstract class Property : IProperty
    {
        public Guid Id { get; } = Guid.NewGuid();

        protected Property(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        public override string ToString()
        {
            return Caption;
        }

        /// <summary>
        /// Any IProperty with the same Id counts as equal, including wrappers that forward a
        /// wrapped property's Id.
        /// </summary>
        public bool Equals(IProperty other)
        {
            return Id.Equals(other?.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is IProperty property))
            {
                return false;
            }

            return Equals(property);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
