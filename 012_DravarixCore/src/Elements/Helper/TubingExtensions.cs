using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;

namespace Dravarix.Core.Elements.Helper
{
	/// <summary>
	/// Provides extension methods for <see cref="ITubingLike"/>.
	/// </summary>
	public static class TubingExtensions
	{
		/// <summary>
		/// Gets the central line of the at least one [piece of] <see cref="ITubing"/> as a line piece.
		/// </summary>
		/// <param name="tubing">Is the center of the tubing.</param>
		public static IBoundedLine AsBoundedLine(this ITubingLike tubing)
		{
			return new BoundedLine(tubing.ArrivePoint.Position, tubing.LeavePoint.Position);
		}

		/// <summary>
		/// Gets the central line of the at least one [piece of] <see cref="ITubing"/> as an infinite line.
		/// </summary>
		/// <param name="tubing">Is the center of the tubing.</param>
		public static IUnboundedLine AsUnboundedLine(this ITubingLike tubing)
		{
			return new UnboundedLine(tubing.ArrivePoint.Position, tubing.LeavePoint.Position);
		}
	}
}
