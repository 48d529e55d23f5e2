using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// a list that its owner fills and hands out as a read-only list
    /// </summary>
    public class ReadOnlyBackingList<T> : List<T>, IDravarixReadOnlyList<T>
    {
        public bool IsReadOnly => true;
    }
}
