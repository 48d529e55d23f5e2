/*
 * Registry whose key GetIndex computes from each item. Register stores the item once in Items and
 * once under its key, and RegisterByIndex adds further keys for an item.
 */
using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Base;

namespace Dravarix.Base.Utils.Registration
{
    public abstract class Registry<TU, T> : BaseRegistry<TU, T>, IRegistry<TU, T>, IReadonlyRegistry<TU, T> where TU : class where T : class
    {
        protected abstract TU GetIndex(T item);

        public virtual void Register(T item)
        {
            // A repeated item is only logged here; the key check below then stops it when its key
            // is unchanged.
            if (Items.Contains(item))
            {
                DravarixLog.Error($"Item {item} already added.");
            }
            var index = GetIndex(item);
            if (index == null)
            {
                DravarixLog.Error($"Index of item {item} is null.");
                return;
            }
            if (Dictionary.Keys.Contains(index))
            {
                DravarixLog.Error($"Index {index} of item {item} already added.");
                return;
            }
            Items.Add(item);
            // GetIndex runs a second time here, so it must return the same key for the same item.
            Dictionary.AddNonNull(GetIndex(item), item);
        }

        public void RegisterByIndex(TU index, T item)
        {
            if (!Items.Contains(item))
            {
                Register(item);
            }
            Dictionary.AddNonNull(index, item);
        }
    }
}
