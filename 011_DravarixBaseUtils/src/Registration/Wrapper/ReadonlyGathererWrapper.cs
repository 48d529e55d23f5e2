/*
 * Presents a list-valued registry of TItem as one of TOutput lists, where TItem derives from
 * TOutput. Contains forwards unchanged. Every other read passes the inner list through SafeCast
 * and ToDravarixList before returning it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Utils.Registration.Wrapper
{
    public class ReadonlyGathererWrapper<TIndex, TItem, TOutput> : Api.IReadonlyRegistry<TIndex, IDravarixReadOnlyList<TOutput>>
        where TIndex : class where TItem : class, TOutput where TOutput : class
    {
        private readonly Api.IReadonlyRegistry<TIndex, IDravarixReadOnlyList<TItem>> _registry;

        public ReadonlyGathererWrapper(Api.IReadonlyRegistry<TIndex, IDravarixReadOnlyList<TItem>> registry)
        {
            _registry = registry;
        }

        public bool Contains(TIndex index)
        {
            return _registry.Contains(index);
        }

        public bool TryGet(TIndex index, out IDravarixReadOnlyList<TOutput> item)
        {
            if (_registry.TryGet(index, out var readOnlyList))
            {
                item = readOnlyList.SafeCast<TItem, TOutput>().ToDravarixList();
                return true;
            }
            item = null;
            return false;
        }

        public IDravarixReadOnlyList<TOutput> GetOrNull(TIndex index)
        {
            // Goes through TryGet, so a missing key gives null instead of an exception.
            if (TryGet(index, out var test))
            {
                return test;
            }

            return null;
        }

        public IDravarixReadOnlyList<TOutput> Get(TIndex index)
        {
            // Errors from the inner Get, such as a missing key, pass through unchanged.
            return _registry.Get(index).SafeCast<TItem, TOutput>().ToDravarixList();
        }

        public IEnumerable<IDravarixReadOnlyList<TOutput>> GetAll()
        {
            // Converts lazily, one list per inner list, only when the result is enumerated.
            return _registry.GetAll().Select(collection => collection.SafeCast<TItem, TOutput>().ToDravarixList());
        }
    }
}
