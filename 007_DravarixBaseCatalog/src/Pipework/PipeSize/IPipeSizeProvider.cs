/*
 * Collects bores with diameters, and returns the first size matching a diameter range, as null or
 * through a Try pattern.
 */
namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
    public interface IPipeSizeProvider
    {
        void Add(int bore, double diameter);
        IPipeSize GetFirstMatchOrNull(double minDiameter, double maxDiameter);
        bool TryGetFirstMatch(double minDiameter, double maxDiameter, out IPipeSize pipeSize);
    }
}
