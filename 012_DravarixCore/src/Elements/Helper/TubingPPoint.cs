/*
 * Wraps another p-point and passes every member through to it, except that Direction returns the
 * opposite of the wrapped point's direction.
 */
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Helper
{
	internal class TubingPPoint : IPPoint
	{
		private readonly IPPoint RealPoint;

		public TubingPPoint(IPPoint realPoint)
		{
			RealPoint = realPoint;
		}

		public IElement Owner => RealPoint.Owner;

		public int Number => RealPoint.Number;

		/// <summary>
		/// Setting Position writes through to the wrapped point.
		/// </summary>
		public IPosition Position { get => RealPoint.Position; set => RealPoint.Position = value; }

		public IDirection Direction => RealPoint.Direction.Opposite();

		public string ConnectionType => RealPoint.ConnectionType;

		public double NominalDiameter => RealPoint.NominalDiameter;

		public double OutsideDiameter => RealPoint.OutsideDiameter;
	}
}
