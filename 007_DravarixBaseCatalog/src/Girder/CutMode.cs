/*
 * Lists five cut modes numbered 1 to 5, so default(CutMode), which is 0, matches no name.
 */
namespace Dravarix.Base.Catalog.Girder
{
    public enum CutMode
    {
        CatalogLength = 1,
        EconomicLength = 2,
        FixedLength = 3,
        FixedPosition = 4,
        MinimalLength = 5,
    }
}
