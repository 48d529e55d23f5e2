/*
 * Reads and writes a single element reference held in an attribute, casting it to T. A null
 * reference on an attribute with no default value counts as invalid. Repair resets such a value,
 * and GetOrNullAfterRepair does the same, but only on writable elements.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class ElementUda<T> : AbstractUda, IElementUda<T> where T : class, IAddinElement
    {
        public ElementUda(Dravarix.Base.Addin.Elements.IAddinElement element, string name) : base(element, name) {}

        public T GetOrNull()
        {
            return Attribute.ElementValue as T;
        }

        public T GetOrNullAfterRepair()
        {
            var oldValue = Attribute.ElementValue;

            var noValue = oldValue == null && !Attribute.HasDefaultValue();

            if (noValue && Element.IsWritable)
            {
                Reset();
            }

            // The value captured before any reset is returned, so a stored reference that is not a
            // T also comes back as null.
            return oldValue as T;
        }

        public void Set(T value)
        {
            Attribute.ElementValue = value;
        }

        /// <summary>
        /// True exactly when the stored reference is null and the attribute has no default value.
        /// </summary>
        public bool IsSetButInvalid()
        {
            return Attribute.ElementValue == null && !Attribute.HasDefaultValue();
        }

        /// <summary>
        /// Unlike GetOrNullAfterRepair, this calls Reset without checking Element.IsWritable.
        /// </summary>
        public void Repair()
        {
            if (IsSetButInvalid())
            {
                Reset();
            }
        }
    }
}
