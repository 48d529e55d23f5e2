using System.Collections.Generic;

namespace Dravarix.Base.Utils
{
    public static class ReadOnlyListExtensions
    {
        /// <summary>
        /// the items as their base type
        /// </summary>
        public static IEnumerable<TOutput> SafeCast<TItem, TOutput>(this IEnumerable<TItem> items) where TItem : TOutput
        {
            foreach (var item in items)
            {
                yield return item;
            }
        }

        public static IDravarixReadOnlyList<T> ToDravarixList<T>(this IEnumerable<T> items)
        {
            var list = new ReadOnlyBackingList<T>();
            list.AddRange(items);
            return list;
        }

        /// <summary>
        /// removes the first item of the collection and returns it
        /// </summary>
        public static T Pop<T>(this ICollection<T> items)
        {
            var top = System.Linq.Enumerable.First(items);
            items.Remove(top);
            return top;
        }
    }
}
