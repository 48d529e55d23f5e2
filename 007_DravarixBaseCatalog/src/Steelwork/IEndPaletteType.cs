/*
 * A palette type that carries a PaletteType value besides its piece count.
 */
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IEndPaletteType : IPaletteType
    {
        PaletteType Type { get; }
    }
}
