using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    public interface IReadonlyCollectionRegistry<TU, T> where TU : class where T: class
    {
        /// <summary>
        /// Does the registry contain this key?
        /// </summary>
        bool Contains(TU index);

        /// <returns> true if a specific item exists for this key </returns>
        bool TryGet(TU index, out IDravarixReadOnlyCollection<T> item);

        /// <returns> an item of the specific type or null if it not exists</returns>
        IDravarixReadOnlyCollection<T> GetOrNull(TU index);

        /// <returns> an item of the specific type </returns>
        IDravarixReadOnlyCollection<T> Get(TU index);

        /// <returns> all registered items ignoring any specific keys </returns>
        IEnumerable<T> GetAll();
    }
}
