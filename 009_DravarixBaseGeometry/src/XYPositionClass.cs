/*
 * Immutable 2D point whose equality with any IXYPosition is exact, with no tolerance, unlike
 * XYSize.
 */
using System;

namespace Dravarix.Base.Geometry
{
	internal sealed class XYPositionClass : IXYPosition, IEquatable<IXYPosition>
	{
		public double X { get; }
		public double Y { get; }

		public XYPositionClass(double x, double y)
		{
			X = x;
			Y = y;
		}

		public override int GetHashCode()
		{
			// XOR gives (1,2) and (2,1) the same hash; that only costs collisions, since equal
			// points still hash alike.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IXYPosition);
		}

		public bool Equals(IXYPosition other)
		{
			if(other == null)
			{
				return false;
			}

			return X == other.X &&
				   Y == other.Y;
		}

		public override string ToString()
		{
			return string.Format("X: {0}; Y: {1}", X, Y);
		}
	}
}
