/*
 * An immutable bore and outer-diameter pair, created only through the internal Create factory.
 */
namespace Dravarix.Base.Catalog.Pipework.PipeSize
{
	public class PipeSize : IPipeSize
	{
		internal static IPipeSize Create(int bore, double diameter)
		{
			return new PipeSize(bore, diameter);
		}

		private PipeSize(int bore, double diameter)
		{
			Bore = bore;
			Diameter = diameter;
		}

		public double Diameter { get; }
		public int Bore { get; }
	}
}
