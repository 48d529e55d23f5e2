/*
 * Converts a p-line into a bounded line between its end points, or into an unbounded line through
 * its start along its section direction.
 */
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Elements.Helper
{
	public static class PLineExtensions
	{
		public static IBoundedLine ToBoundedLine(this IPLine pLine)
		{
			return (IBoundedLine) new BoundedLine(pLine.Start, pLine.End);
		}

		public static IUnboundedLine ToUnboundedLine(this IPLine pLine)
		{
			return (IUnboundedLine) new UnboundedLine(pLine.Start, pLine.SectionDirection);
		}
	}
}
