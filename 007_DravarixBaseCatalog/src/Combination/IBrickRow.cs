/*
 * Exposes a row's bricks as an array and reports whether the row has a start and an end.
 */
namespace Dravarix.Base.Catalog.Combination
{
    public interface IBrickRow
    {
        IBrick[] Bricks { get; }

        bool HasStart();

        bool HasEnd();
    }
}
