/*
 * Read-only view of a registry of TItem typed as TOutput. Because TItem derives from TOutput, each
 * item is returned as it is, without conversion, and every call forwards to the wrapped registry.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Utils.Registration.Wrapper
{
    public class ReadonlyRegistryWrapper<TIndex, TItem, TOutput> : Api.IReadonlyRegistry<TIndex, TOutput>
        where TIndex : class where TItem : class, TOutput where TOutput : class
    {
        private readonly Api.IReadonlyRegistry<TIndex, TItem> _registry;

        public ReadonlyRegistryWrapper(Api.IReadonlyRegistry<TIndex, TItem> registry)
        {
            _registry = registry;
        }

        public bool Contains(TIndex index)
        {
            return _registry.Contains(index);
        }

        public bool TryGet(TIndex index, out TOutput item)
        {
            if(_registry.TryGet(index, out var loadBusinessProcessImpl))
            {
                item = loadBusinessProcessImpl;
                return true;
            }
            item = default;
            return false;
        }

        public TOutput GetOrNull(TIndex index)
        {
            // A missing key yields null through TryGet instead of throwing.
            if(TryGet(index, out var item))
            {
                return item;
            }

            return null;
        }

        public TOutput Get(TIndex index)
        {
            // Forwards directly, so the inner Get's exceptions reach the caller.
            return _registry.Get(index);
        }

        public IEnumerable<TOutput> GetAll()
        {
            // SafeCast converts the inner sequence to TOutput.
            return _registry.GetAll().SafeCast<TItem, TOutput>();
        }
    }
}
