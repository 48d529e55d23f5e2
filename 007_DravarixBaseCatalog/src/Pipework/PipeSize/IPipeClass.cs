/*
 * Finds the first pipe size whose diameter fits a range, either returning null or using the Try
 * pattern.
 */
namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
    public interface IPipeClass
    {
        IPipeSize GetFirstMatchOrNull(double minDiameter, double maxDiameter);

        bool TryGetFirstMatch(double minDiameter, double maxDiameter, out IPipeSize pipeSize);
    }
}
