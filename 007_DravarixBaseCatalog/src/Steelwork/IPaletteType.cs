/*
 * A palette type exposes only how many pieces it holds.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IPaletteType
    {
        int Pieces { get; }
    }
}
