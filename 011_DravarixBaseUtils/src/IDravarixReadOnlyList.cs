/*
 * Extends the collection contract with position lookup and an indexer.
 */
namespace Dravarix.Base.Utils
{
    public interface IDravarixReadOnlyList<T> : IDravarixReadOnlyCollection<T>
    {
        int IndexOf(T item);
        T this[int index] { get; set; }
    }
}
