/*
 * Immutable pairing of a bore number with a diameter; instances come only from the internal Create
 * factory, since the constructor is private.
 */
namespace Dravarix.Base.Catalog.Pipework.AssemblyKits.PipeDimensions
{
    public class PipeSize : IPipeSize
    {
        internal static IPipeSize Create(int bore, double diameter)
        {
            return new PipeSize(bore, diameter);
        }

        private PipeSize(int bore, double diameter)
        {
            this.Bore = bore;
            this.Diameter = diameter;
        }

        public double Diameter { get; }

        public int Bore { get; }
    }
}
