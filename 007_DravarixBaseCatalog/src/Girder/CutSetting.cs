/*
 * Holds a cut mode with an optional grid width and minimum extension, and compares it to raw
 * values using a tolerance of 0.1 on both numbers.
 */
using System;

namespace Dravarix.Base.Catalog.Girder
{
	public class CutSetting
	{
		public CutSetting(CutMode cutMode, double gridWidth = 0, double minExtend = 0)
		{
			CutMode = cutMode;
			GridWidth = gridWidth;
			MinExtend = minExtend;
		}

		public CutMode CutMode { get; }
		public double GridWidth { get; }
		public double MinExtend { get; }

		/// <summary>
		/// The mode is compared by its integer value, so callers can pass a stored number. For
		/// example, a GridWidth of 50 matches 50.05 but not 50.2.
		/// </summary>
		public bool Matches(int cutModeNumber, double gridWidth, double minExtend = 0)
		{
			return ((int)CutMode == cutModeNumber) && (Math.Abs(GridWidth - gridWidth) < 0.1) && (Math.Abs(MinExtend - minExtend) < 0.1);
		}

		public override string ToString()
		{
			// The grid part is left out of the text when GridWidth is zero or negative.
			return $"CutMode {CutMode}{(GridWidth > 0 ? $" with GridWith={GridWidth} and MinExtend={MinExtend}" : "")}";
		}
	}
}
