/*
 * Catalog minimum and maximum clamp widths, with the matching minimum and maximum tolerances kept
 * in a separate interface.
 */
namespace Dravarix.Base.Catalog.Pipework
{
    public interface IClampingData
    {
        double CatalogMinClampWidth { get; }

        double CatalogMaxClampWidth { get; }
    }

    public interface IClampWidthTolerances
    {
        double MinClampWidthTolerance { get; }

        double MaxClampWidthTolerance { get; }
    }
}
