/*
 * Mutable width and height pair: ExpandBy changes the value in place, while ExpandedBy returns a
 * changed copy and leaves the original alone. IsZero uses a 0.0001 tolerance, but ==, != and
 * Equals count two sizes as equal when each dimension differs by less than 0.5.
 */
using System;
using System.Numerics;

namespace Dravarix.Base.Geometry
{
	public struct XYSize : IEquatable<XYSize>
	{
		public double Width;
		public double Height;

		public XYSize(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public void ExpandBy(double difference )
		{
			// Grows both dimensions by the same amount; a negative difference shrinks them.
			ExpandBy( difference, difference );
		}

		public void ExpandBy(double dx, double dy )
		{
			Width += dx;
			Height += dy;
		}

		public XYSize ExpandedBy( double difference )
		{
			return ExpandedBy( difference, difference );
		}

		public XYSize ExpandedBy(double dx, double dy)
		{
			return new XYSize( Width+dx, Height+dy );
		}

		public override string ToString()
		{
			return $"{Width},{Height}";
		}

		public bool IsZero()
		{
			return Math.Abs(Width) < 0.0001 && Math.Abs(Height) < 0.0001;
		}

		public override bool Equals(object obj)
		{
			if(obj is XYSize)
			{
				var edges = (XYSize)obj;
				return Equals(edges);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Equality uses a tolerance that is not transitive, so only a constant hash keeps equal sizes together.
			return 0;
		}

		public bool Equals(XYSize other)
		{
			return this == other;
		}

		public static bool operator ==(XYSize left, XYSize right)
		{
			// Example: 10.0 by 5.0 equals 10.4 by 5.3 but not 10.5 by 5.0, because each difference
			// must be strictly below 0.5.
			return Math.Abs(left.Width - right.Width) < 0.5 && Math.Abs(left.Height - right.Height) < 0.5;
		}

		public static bool operator !=(XYSize left, XYSize right)
		{
			return !(left == right);
		}
	}
}
