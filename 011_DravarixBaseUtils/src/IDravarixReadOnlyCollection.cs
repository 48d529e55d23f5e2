/*
 * Enumerable contract adding a count, a membership test and copying into an array from an offset.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    public interface IDravarixReadOnlyCollection<T>: IEnumerable<T>
    {
        int Count { get; }
        bool IsReadOnly { get; }
        bool Contains(T item);
        void CopyTo(T[] array, int arrayIndex);
    }
}
