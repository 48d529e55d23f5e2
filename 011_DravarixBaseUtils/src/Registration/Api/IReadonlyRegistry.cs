using System.Collections.Generic;

namespace Dravarix.Base.Utils.Registration.Api
{
    /// <summary>
    /// look up items registered under a key
    /// </summary>
    public interface IReadonlyRegistry<TIndex, TOutput>
    {
        bool Contains(TIndex index);

        bool TryGet(TIndex index, out TOutput item);

        TOutput GetOrNull(TIndex index);

        TOutput Get(TIndex index);

        IEnumerable<TOutput> GetAll();
    }
}
