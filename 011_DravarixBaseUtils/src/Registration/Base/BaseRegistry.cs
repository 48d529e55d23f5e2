/*
 * Base of the key-to-item registries. Subclasses fill Items and Dictionary. Every lookup except
 * Get first passes the key through the subclass's IsValid, so an invalid key yields false or null
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Utils.Registration.Base
{
    public abstract class BaseRegistry<TU, T>: IReadonlyRegistry<TU, T> where TU: class where T: class
    {
        protected IList<T> Items { get; } = new List<T>();
        protected IDictionary<TU, T> Dictionary { get; } = new Dictionary<TU, T>();

        protected abstract bool IsValid(TU index);
        
        public bool Contains(TU index)
        {
            return IsValid(index) && Dictionary.Keys.Contains(index);
        }

        public bool TryGet(TU index, out T item)
        {
            if (!IsValid(index))
            {
                item = null;
                return false;
            }
            return Dictionary.TryGetValue(index, out item);
        }

        public T GetOrNull(TU index)
        {
            if (!IsValid(index))
            {
                return null;
            }

            Dictionary.TryGetValue(index, out var item);
            return item;
        }

        public T Get(TU index)
        {
            // Unlike the other lookups this skips IsValid, so a missing key throws
            // KeyNotFoundException and a null key throws ArgumentNullException from the
            // dictionary.
            var item = Dictionary[index];
            if (item == null)
            {
                throw new NullReferenceException();
            }
            return item;
        }

        public IEnumerable<T> GetAll()
        {
            // Returns the live list, not a copy, in the order subclasses added items.
            return Items;
        }
    }
}
