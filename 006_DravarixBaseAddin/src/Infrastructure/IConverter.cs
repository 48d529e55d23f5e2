/*
 * Converts between text and values of T, in both directions.
 */
namespace Dravarix.Base.Addin.Infrastructure
{
    public interface IConverter<T>
    {
        bool TryParse(string text, out T value);

        string Format(T value);
    }
}
