/*
 * Pairs a double diameter with an integer bore.
 */
namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
    public interface IPipeSize
    {
        double Diameter { get; }

        int Bore { get; }
    }
}
