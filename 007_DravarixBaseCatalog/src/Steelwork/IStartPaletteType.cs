/*
 * A palette type subtype that adds no members to IPaletteType.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IStartPaletteType : IPaletteType
    {
    }
}
