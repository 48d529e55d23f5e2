/*
 * Manages a list of element references stored in one attribute and exposes them as T. Repair, Add
 * and Remove copy the stored list, filter or extend the copy, and write it back only when
 * something changed, so an unchanged list causes no attribute write. Usability is judged per
 * element by IsUsable.
 */
using System;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class ElementsUda<T> : AbstractUda, IElementsUda<T> where T : class, IAddinElement
    {
        public ElementsUda(Dravarix.Base.Addin.Elements.IAddinElement element, string name) : base(element, name)
        {
        }

        public System.Collections.Generic.IEnumerable<T> Get()
        {
            // Cast is lazy, so a stored element that is not a T throws only when the sequence is
            // enumerated.
            return Attribute.ElementArrayValue.Cast<T>();
        }

        public System.Collections.Generic.IEnumerable<T> GetValidAfterRepair()
        {
            var oldValue = Attribute.ElementArrayValue.ToList();

            // On a writable element, unusable references are removed from the attribute itself.
            // Otherwise the attribute is left alone and only the returned sequence is filtered.
            if (Element.IsWritable)
            {
                var newValue = oldValue.Where(element => element.IsUsable()).ToList();

                if (oldValue.Count != newValue.Count)
                {
                    Attribute.ElementArrayValue = newValue;
                }

                // OfType skips usable elements of another type without throwing.
                return newValue.OfType<T>();
            }
            else
            {
                return oldValue.Where(e => e.IsUsableAs<T>()).Cast<T>();
            }
        }

        public void Set(params T[] values)
        {
            // Null is rejected here, whereas SetOrClear stores an empty array instead.
            Attribute.ElementArrayValue = values ?? throw new ArgumentNullException(nameof(values));
        }

        public void SetOrClear(params T[] values)
        {
            Attribute.ElementArrayValue = values ?? new T[0];
        }

        public void Add(params T[] values)
        {
            if (values == null || !values.Any())
            {
                return;
            }

            var oldValue = (Attribute.ElementArrayValue ?? Enumerable.Empty<IAddinElement>()).ToList();

            var newValue = oldValue.ToList();

            // Values are compared with the list as it was before adding, so repeats inside values
            // are all appended. For example, stored [A] with values [A, B, B] becomes [A, B, B].
            newValue.AddRange(values.Where(e => e.IsUsable() && !oldValue.Contains(e)));

            if (oldValue.Count != newValue.Count)
            {
                Attribute.ElementArrayValue = newValue;
            }
        }

        public void Remove(params T[] values)
        {
            if (values == null || !values.Any())
            {
                return;
            }

            var oldValue = Attribute.ElementArrayValue ?? Enumerable.Empty<IAddinElement>();

            var newValue = oldValue.ToList();

            // Every stored occurrence of a passed element is removed, and the attribute is written
            // only if RemoveAll removed at least one.
            if (newValue.RemoveAll(e => values.Cast<IElement>().Contains(e)) > 0)
            {
                Attribute.ElementArrayValue = newValue;
            }
        }

        public bool HasInvalidValues()
        {
            // Goes through Get, so a stored element that is not a T throws before usability is
            // checked.
            return Get().Any(e => !e.IsUsable());
        }

        public void Repair()
        {
            // Applies the same filtering as GetValidAfterRepair, but writes regardless of
            // Element.IsWritable.
            var oldList = (Attribute.ElementArrayValue ?? Enumerable.Empty<IAddinElement>()).ToList();

            var newList = oldList.Where(element => element.IsUsable()).ToList();

            if (oldList.Count != newList.Count)
            {
                Attribute.ElementArrayValue = newList;
            }
        }
    }
}
